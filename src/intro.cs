using UnityEngine;

public class intro : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// The sound starts 1.5 s in, and Home loads at 5 s.
		AudioSource source = GetComponent<AudioSource>();
		source.PlayDelayed(1.5f);
		Invoke ("NextScene", 5);
	}
	
	// Update is called once per frame
	void Update () {	
	}
	
	void NextScene() {
		Application.LoadLevel("Home");	
	}
}
