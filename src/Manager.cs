/*
 * Keeps a running score that starts at 123. addScore adds any value, including negative ones. The
 * first instance registers as current.
 */
using UnityEngine;

public class Manager : MonoBehaviour {
	public  static Manager current;
	private int score = 123;
	// Use this for initialization
	void Start () {
		if (current == null)
        {
            current = this;
        }
        else
        {
            GameObject.Destroy(this.gameObject); 
        }
	}

	public int getScore() {
		return score;
	}

	public void addScore(int s) {
		score += s;
	}
}
