/*
 * Pressing Escape shows the quit popup when it is hidden and sets paraGlobal.enablePress to false.
 */
using UnityEngine;

public class QuitGame : MonoBehaviour {

    public GameObject popup;
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
            if (!popup.activeSelf)
            {
                paraGlobal.enablePress = false;
                popup.SetActive(true);

            }
    }
}
