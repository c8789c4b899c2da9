using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// An item the player drags with the pointer. On release it slides back to where the hold began,
/// unless something took it out of play meanwhile.
/// </summary>
public abstract class Holdable : MonoBehaviour {
	private bool isHold;
	private Vector3 origin;

	public abstract void Prepare ();
	public abstract void StartHold ();
	public abstract void Holding ();
	public abstract void Moving ();
	public abstract void FinishHold ();
	public abstract void End ();

	void Start () {
		Prepare ();
	}

	void OnMouseDown () {
		// QuitGame blocks presses while its popup is open.
		if (paraGlobal.enablePress) {
			isHold = true;
			origin = transform.position;
			StartHold ();
		}
	}

	void Update () {
		if (isHold) {
			Vector3 pos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			pos.z = transform.position.z;
			if (pos != transform.position) {
				transform.position = pos;
				Moving ();
			}
			Holding ();
		}
	}

	void OnMouseUp () {
		if (isHold) {
			isHold = false;
			FinishHold ();
			TweenParms parms = new TweenParms ().Prop ("position", origin).Ease (EaseType.EaseInOutBack).OnComplete (End);
			HOTween.To (transform, 0.5f, parms);
		}
	}
}
