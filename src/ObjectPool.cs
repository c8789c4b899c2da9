using UnityEngine;

public class ObjectPool : MonoBehaviour {
	public static ObjectPool current;

	void Start () {
		if (current == null) {
			current = this;
		} else {
			Destroy (gameObject);
		}
	}

	/// <summary>
	/// Takes the object out of play, inactive, to be used again.
	/// </summary>
	public void PoolObject(GameObject obj){
		obj.SetActive (false);
	}
}
