/*
 * Swaps this object's sprite by index; show picks sprite[1] and relies on Start having cached the
 * renderer.
 */
using UnityEngine;

public class starShow : MonoBehaviour {

    SpriteRenderer render;
    public Sprite[] sprite;

    void Start () {
        render = this.GetComponent<SpriteRenderer>();    
	}

    public void setSprite(int i)
    {
        render.sprite = sprite[i];
    }

    public void show()
    {
        setSprite(1);
    }

}
