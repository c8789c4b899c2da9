/*
 * Picks the color under the mouse from this sprite's texture into the shared static currentColor,
 * then runs every OnChoiseColor delegate.
 */
using UnityEngine;
using System.Collections.Generic;
public class ColorCode : MonoBehaviour {
	private Texture2D texture;
	public static Color currentColor = Color.white;
	public List<EventDelegate> OnChoiseColor;
	// Use this for initialization
	void Start () {
		texture = GetComponent<SpriteRenderer> ().sprite.texture;
	}

	public Color getColor(){
		if (texture == null) {
			texture = GetComponent<SpriteRenderer> ().sprite.texture;
		}
		Vector3 pos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		pos -= transform.position;
		// Maps the world offset to pixels at 100 per unit from the center; 0.5 units right on a
		// 200-wide texture gives 50 + 100 = 150. Points outside the texture yield white.
		int x = (int)(pos.x * 100)+ (texture.width/2);
		int y = (int)(pos.y * 100)+ (texture.height/2);
		if (x >= 0 && x < texture.width && y >= 0 && y < texture.height) {
			Color color =  texture.GetPixel (x, y);
			return color;
		}
		return Color.white;
	}

	void OnMouseDown(){
		currentColor = getColor();
		if (OnChoiseColor.Count > 0) {
			for (int i = 0; i < OnChoiseColor.Count; i++) {
				OnChoiseColor [i].Execute ();
			}
		}
	}
}
