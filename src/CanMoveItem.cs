/*
 * Slides an object with a one-second HOTween tween between its starting position and the world
 * origin. Start records the origin and then calls the subclass's prepare. While a tween runs,
 * isMove blocks new ones; the OnComplete handlers clear the flag before calling endAnimationIn or
 * endAnimationOut.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public abstract class CanMoveItem : MonoBehaviour {

	private Vector3 origin;
	private Vector3 target;
	private bool isMove;

	public EaseType type = EaseType.EaseInOutBack;

	private void Start () {
		origin = transform.position;
		target = Vector3.zero;
		prepare ();
	}

	public void AnimationIn(){
		// A call made while a tween is running is ignored, not queued.
		if (!isMove) {
			isMove = true;
			TweenParms parms = new TweenParms ().Prop ("position", target).Ease (type).OnComplete (_endAnimationIn);
			HOTween.To (transform, 1f, parms);
		}
	}
	public void AnimationOut(){
		if (!isMove) {
			isMove = true;
			TweenParms parms = new TweenParms ().Prop ("position", origin).Ease (type).OnComplete (_endAnimationOut);
			HOTween.To (transform, 1f, parms);
		}
	}
	public abstract void prepare();
	void _endAnimationOut(){
		isMove = false;
		endAnimationOut ();
	}
	void _endAnimationIn(){
		isMove = false;
		endAnimationIn ();
	}

	public abstract void endAnimationIn();
	public abstract void endAnimationOut();
}
