using UnityEngine;

public class Destroy : MonoBehaviour {
	public float lifeTime=1;
	// Use this for initialization
	void Start () {
		// Destroys this object lifeTime seconds after it starts; lifeTime is read only once, at
		// start.
		Destroy(gameObject,lifeTime);
	}
}
