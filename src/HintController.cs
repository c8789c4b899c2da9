/*
 * The first HintController to start becomes the shared current instance, and any later one
 * destroys its own GameObject. The show methods hide both hints first, so at most one is visible,
 * placed relative to the given position.
 */
using UnityEngine;

public class HintController : MonoBehaviour {
	public GameObject hint1;
	public GameObject hint2;

	public static HintController current;
	// Use this for initialization
	void Start () {
		if (current == null) {
			current = this;
		} else {
			Destroy (gameObject);
		}
	}

	public void showHintOne(Vector3 pos){
		hide ();
		hint1.transform.position = pos + Vector3.up;
		hint1.SetActive (true);
	}
	public void showHintTwo(Vector3 pos){
		hide ();
		hint2.transform.position = pos + Vector3.left*0.3f;
		hint2.SetActive (true);
	}
	public void hide(){
		hint1.SetActive (false);
		hint2.SetActive (false);
	}
	public bool isShow(){
		if (hint1.activeSelf || hint2.activeSelf) {
			return true;
		}
		return false;
	}
}
