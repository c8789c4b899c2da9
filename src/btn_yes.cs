/*
 * Quits the application when this object is clicked.
 */
using UnityEngine;

public class btn_yes : MonoBehaviour {
	void OnMouseDown()
	{
		Application.Quit();
	}
}
