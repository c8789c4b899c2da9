/*
 * Clicking sets paraGlobal.enablePress and plays the popup's out animation.
 */
using UnityEngine;

public class btn_no : MonoBehaviour {
	public PopupAni popup;
	

	void OnMouseDown() {
			paraGlobal.enablePress=true;
			popup.AnimationOut();
			Debug.Log("No");
	}
}
