/*
 * Applies the color last picked by a ColorCode to this sprite's material.
 */
using UnityEngine;

public class SetColor : MonoBehaviour {

	SpriteRenderer render;
	// Use this for initialization
	void Start () {
		render = GetComponent<SpriteRenderer> ();
	}
	
	public void OnSetColor(){
		render.material.color = ColorCode.currentColor;
	}
}
