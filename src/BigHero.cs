/*
 * Tweens a given transform over one second, with the chosen ease, to the position of the
 * alice_items entry that paraGlobal.getID picks for this scene and tag. The first instance becomes
 * current; later ones destroy their GameObject.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class BigHero : MonoBehaviour {
	public static BigHero current;
	public paraGlobal.SCENE scene;
	public  Transform[] alice_items;

	public EaseType type = EaseType.EaseInOutBack;

	// Use this for initialization
	void Start () {
		if( current == null ){ current = this; }
        else{ GameObject.Destroy(this.gameObject); }
	}
	
	public void sendTo (Transform victim, paraGlobal.ITEM_TAG tag){
		Vector3 target = Vector3.zero;
		// The id from getID must be a valid index into alice_items.
		int id = paraGlobal.getID(scene, tag);
		target = alice_items[id].position;
		
		TweenParms tp = new TweenParms().Prop("position", target).Ease(type);				
		tp.OnComplete(sendComplete);
		HOTween.To(victim, 1, tp);
		
		Debug.Log(target);
	}
	
	void sendComplete()
	{
		
	}
	
}
