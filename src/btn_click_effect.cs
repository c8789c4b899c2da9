/*
 * Runs a click as a delayed action: a press turns particles off, then a scale pulse or a plain
 * wait of timeEffect seconds passes before the subclass's OnClicked runs.
 */
using UnityEngine;
using Holoville.HOTween;

public abstract class btn_click_effect : HoTweenObject
{

	private bool isClick = false;

	public abstract void OnClicked ();

	public float timeEffect = 0.5f;

	public bool effect = true;

	void OnMouseDown () {
		// Ignores presses until the current effect has finished.
		if (!isClick) {
			isClick=true;
			paraGlobal.EnableParticle = false;
			if(GM.current){
				GM.current.destroyParticles();
			}
			if(effect) AnimationOut();
			else Invoke ("_EndAnimation", timeEffect);
		}
	}

	public void AnimationOut(){
		TweenParms tp = new TweenParms ();
		tp.Prop ("localScale", new Vector3(1.2f, 1.2f, 1f));
		tp.Ease (type);
		tp.OnComplete (_endAnimationOut);
		
		HOTween.To (transform, timeEffect / 2, tp);
	}
	void _endAnimationOut(){
		TweenParms tp = new TweenParms ();
		tp.Prop ("localScale", new Vector3(1f, 1f, 1f));
		tp.Ease (type);
		tp.OnComplete (_EndAnimation);
		
		HOTween.To (transform, timeEffect / 2, tp);
	}

	void _EndAnimation(){
		// The guard is reset before OnClicked, so the button can be pressed again.
		isClick = false;
		OnClicked ();
	}
}
