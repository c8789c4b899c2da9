/*
 * Three seconds after start, restarts the eye animator in its "eye2" state, stops the hand
 * animator and shows two objects.
 */
using UnityEngine;

public class HomeMNG : MonoBehaviour {

    public Animator eye;
    public Animator hand;
    public GameObject text;

    public GameObject vetban;

    void Start()
    {
        init();
    }

    public void init()
    {
        Invoke("ban", 3.0f);
    }
    public void ban()
    {
        eye.Play("eye2", -1, 0);
        hand.enabled = false;
        vetban.SetActive(true);
        text.SetActive(true);
    }
}
