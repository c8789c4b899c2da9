/*
 * On click, quits the application or, if allowed, shows the popup instead.
 */
using UnityEngine;

public class Exit : MonoBehaviour {
	public GameObject popup;
	public bool allowPopup;
	void OnMouseDown() {
			if(!allowPopup){
				Application.Quit();
			}else{
				popup.SetActive(true);
			}
	}
}
