using UnityEngine;

public class vutrac : MonoBehaviour {
	
	public SpriteRenderer render;
	// Use this for initialization
	void Start () {
		
	}
	
	/// <summary>
	/// render must be assigned in the Inspector; it is never fetched here.
	/// </summary>
	public void setSprite(Sprite s) {
		render.sprite = s;
	}
}
