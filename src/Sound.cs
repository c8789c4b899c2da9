/*
 * Toggles global sound on click, muting or restoring all audio through AudioListener.volume;
 * sprite[0] is shown for on and sprite[1] for off.
 */
using UnityEngine;

public class Sound : MonoBehaviour {

    private SpriteRenderer render;

    public Sprite[] sprite;

	// Use this for initialization
	void Start () {
        // The icon follows paraGlobal.sound at start, but the volume changes only on a click.
        render = GetComponent<SpriteRenderer>();
        if (paraGlobal.sound == true)
            render.sprite = sprite[0];
        else
            render.sprite = sprite[1];

	}

    void OnMouseDown()
    {
        if (paraGlobal.sound == true)
        {
            paraGlobal.sound = false;
            render.sprite = sprite[1];
            AudioListener.volume = 0;
        }
        else
        {
            render.sprite = sprite[0];
            paraGlobal.sound = true;
            AudioListener.volume = 1;
        }
    }
}
