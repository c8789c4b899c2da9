using UnityEngine;

public class SortingLayer : MonoBehaviour {
    public bool IsSortLayer;
    public bool IsDestroy;
    public int layer;
    public float timeLife;
	// Use this for initialization
    void Awake()
    {
        if (IsSortLayer) { 
        // Needs a Renderer when IsSortLayer is set.
        renderer.sortingOrder = layer;
        }
       // Destroys the whole GameObject timeLife seconds after Awake.
       if(IsDestroy)
       { Invoke("Kill", timeLife);
       }
    }
    void Kill()
    {
        Destroy(gameObject);
    }
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {

	}

}
