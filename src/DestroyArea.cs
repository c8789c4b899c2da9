/*
 * Hands any object on the layer named "object" that enters this trigger back to ObjectPool; other
 * layers are ignored.
 */
using UnityEngine;

public class DestroyArea : MonoBehaviour {
	public string type = "left";

	void OnTriggerEnter2D(Collider2D c)
	{
		var layerName = LayerMask.LayerToName(c.gameObject.layer);
		switch (layerName)
		{
		case "object":
			ObjectPool.current.PoolObject(c.gameObject);
			break;
		}
	}

}
