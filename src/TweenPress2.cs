/*
 * Plays a press effect on tap. Press shrinks the object to 0.8 scale over timeEff, PressUp grows
 * it back over the next timeEff, and CallBack then clears IsPress and, if enabled, sends
 * MessageCallback to OJCallback. With timeEff at 0.1, the message goes out 0.2 seconds after the
 * tap, and taps before then are ignored.
 */
using UnityEngine;
using Holoville.HOTween;

public class TweenPress2 : MonoBehaviour
{
	public bool EnableCallback;
	public GameObject OJCallback;
	public string MessageCallback;	
	
	public float timeEff;

	private bool IsPress = false;
	
	public bool DisableAnimator;
	
	void OnMouseUpAsButton()
	{			 		
		Press();
	}
	
	void FinishTweenPress ()
	{
		IsPress = false;		
	}
	
	public void Press()
	{
		if(IsPress == false)
		{			
			if(DisableAnimator)
			{
				// An Animator must be present when DisableAnimator is set. Scale and rotation are
				// reset so the tween starts from unit size, upright.
				GetComponent<Animator>().enabled = false;
				transform.localScale = new Vector3(1f, 1f, 1f);
				transform.localRotation = Quaternion.Euler(Vector3.zero);
			}
			IsPress = true;
			TweenParms parms = new TweenParms();
			parms.Prop("localScale", new Vector3(0.8f, 0.8f, 1));
			HOTween.To (transform, timeEff, parms);
			Invoke("PressUp", timeEff);
		}
	}
	
	void PressUp()
	{
		TweenParms parms = new TweenParms();
		parms.Prop("localScale", new Vector3(1f, 1f, 1));
		HOTween.To (transform, timeEff, parms);

		Invoke("CallBack", timeEff);
	}

	void CallBack()
	{
		FinishTweenPress();
		if(EnableCallback == true)
		{
			OJCallback.SendMessage(MessageCallback, SendMessageOptions.DontRequireReceiver);
		}		
	}
}
