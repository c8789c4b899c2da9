/*
 * Moves the object to a random point within x -4..4, y -2..2 and z 0 after 0.2 seconds, then
 * repeats every timeNextPos seconds.
 */
using UnityEngine;

public class Target : MonoBehaviour {
	private Vector3 target;
	public float timeNextPos = 5f; 
	// Use this for initialization
	void Start () {
		Invoke ("nextTarget", 0.2f);
	}

	public void nextTarget(){
		target.x = Random.Range (-4f, 4f);
		target.y = Random.Range (-2f, 2f);
		transform.position = target;
		Invoke ("nextTarget", timeNextPos);
	}
}
