/*
 * Clicking this object's collider opens a fixed store page in the browser.
 */
using UnityEngine;

public class More : MonoBehaviour {

    void OnMouseDown()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Games");
    }
}
