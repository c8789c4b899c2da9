/*
 * Turns mouse drags on this object into scrolling of target along one axis, with momentum, bounds
 * and taps. OnMouseDown starts a hold. Update moves target with the pointer while the hold lasts
 * and applies decaying momentum afterwards. OnMouseUp derives the momentum, handles overshoot past
 * the bounds, and tells taps from drags. Subclasses supply the hooks and call setBox to set the
 * bounds.
 */
using UnityEngine;
using Holoville.HOTween;

public abstract class MoveAndTouchContainerAbstract : MonoBehaviour {
	public Camera cam;
	public SCROLLTYPE type;
	public Transform target;
	public float lengthOfScroll = 1f;
	public EaseType anitype = EaseType.EaseInOutBack;
	private float minBox = -1f;
	private float maxBox = 1f;
	private bool isHold;
	private bool isMove;
	private bool hide;
	private Vector3 origin;
	private float ddis;
	private Vector3 prePos;
	private BoxCollider2D box;
	private Vector3 v;
	private Vector3 posPress;
	private float time;

	void Start(){
		if (cam == null)
			cam = Camera.main;
		Prepare ();
	}
	/// <summary>
	/// Records the press position and resets the timer used later for the release velocity.
	/// </summary>
	void OnMouseDown(){
		posPress = target.position;
		time = 0f;
		Vector3 pos = cam.ScreenToWorldPoint (Input.mousePosition);
		prePos = pos;
		isHold = true;
		isMove = false;
		StartHold ();
	}
	public Vector3 getMousePos(){
		return cam.ScreenToWorldPoint (Input.mousePosition);
	}

	public abstract void Prepare ();

	public abstract void StartHold ();

	public abstract void Holding ();

	public abstract void FinishHold ();

	public abstract void OnPressed ();



	void OnMouseUp(){
		isHold = false;
		FinishHold ();
		// Velocity is displacement over twice the hold time; moving 1 unit in 0.25 s gives 2.
		v = (target.position - posPress)/ (2*time);
		v.z = 0;
		prePos = target.position;
		if (type == SCROLLTYPE.VERTICAL) {
			// Released past a bound: the bound becomes the snap-back destination and momentum is
			// dropped.
			if (target.position.y > maxBox) {
				prePos.y = maxBox;
				v = Vector3.zero;
			}
			if (target.position.y < minBox) {
				prePos.y = minBox;
				v = Vector3.zero;
			}
			v.x = 0;
		}
		else {
			if (target.position.x > maxBox) {
				prePos.x = maxBox;
				v = Vector3.zero;
			}
			if (target.position.x < minBox) {
				prePos.x = minBox;
				v = Vector3.zero;
			}
			v.y = 0;
		}
		// No frame moved more than 0.05, so the release counts as a tap; otherwise, with no
		// momentum left, target tweens to prePos.
		if (!isMove) {
			OnPressed ();
		} else if(v == Vector3.zero){
			AnimationIn ();
		}
	}
	public void disableHold(){
		isHold = false;
	}


	void Update(){
		if (isHold) {
			time += Time.deltaTime;
			Vector3 pos = cam.ScreenToWorldPoint (Input.mousePosition);
			pos.z = target.position.z;
			if (type == SCROLLTYPE.VERTICAL) {
				pos.x = target.position.x;
				ddis = pos.y - prePos.y;
				// Vertical drags move target twice the pointer delta; horizontal drags move it by
				// the same amount.
				target.position += Vector3.up * ddis*2;
			} else {
				pos.y = target.position.y;
				ddis = pos.x - prePos.x;
				target.position += Vector3.right * ddis;
			}
			if (Mathf.Abs (ddis) > 0.05f) {
				isMove = true;
			}

			prePos = pos;
			Holding ();
		}
		// Each frame momentum moves v/10 and decays by 0.95, stopping below 0.01 or once target is
		// outside the bounds.
		if (v != Vector3.zero) {
			target.position += v / (10);
			if (v.magnitude <= 0.01f) {
				v = Vector3.zero;
			} else {
				v = v * 0.95f;
			}
			if (type == SCROLLTYPE.VERTICAL) {
				if (target.position.y > maxBox) {
					v = Vector3.zero;
				}
				if (target.position.y < minBox) {
					v = Vector3.zero;
				}
			}
			else {
				if (target.position.x > maxBox) {
					v = Vector3.zero;
				}
				if (target.position.x < minBox) {
					v = Vector3.zero;
				}
			}
		}
	}
	public void AnimationIn(){
		TweenParms par = new TweenParms ().Prop ("position", prePos).Ease (anitype);
		HOTween.To (target, 0.5f, par);
	}

	public void setBox(float _min,float _max){
		minBox = _min;
		maxBox = _max;
	}
	public void Animation(Vector3 v){
		TweenParms par = new TweenParms ().Prop ("position", v).Ease (anitype);
		HOTween.To (target, 0.5f, par);
	}

	public enum SCROLLTYPE{
		HORIZONTAL,
		VERTICAL
	}
}
