using UnityEngine;

/// <summary>
/// An item in a tray, which GMContainer_Scroll_Type_One lays out and presses.
/// </summary>
public class itemPress : MonoBehaviour {

	public Vector3 getPos(){
		return transform.position;
	}

	public void setPos(Vector3 v){
		transform.position = v;
	}

	/// <summary>
	/// The sprite's size in the world, at 100 pixels to a unit.
	/// </summary>
	public float getSizeX(){
		return GetComponent<SpriteRenderer> ().sprite.rect.width / 100f * transform.localScale.x;
	}

	public float getSizeY(){
		return GetComponent<SpriteRenderer> ().sprite.rect.height / 100f * transform.localScale.y;
	}

	public virtual void OnPressed(){
	}
}
