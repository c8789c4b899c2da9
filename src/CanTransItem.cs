/*
 * Fades a sprite's alpha while it touches a collider with the given tag. XOA_MO lowers alpha to 0
 * and LAM_SANG raises it to 1. At the end it marks itself cleared, disables its box collider and
 * calls the subclass's Finish.
 */
using UnityEngine;

public abstract class CanTransItem : MonoBehaviour
{

	public enum STYLE{
		XOA_MO,
		LAM_SANG
	}
	public STYLE style;
	private float alpha=1;
	public float time=1.0f;
	public bool init;
	SpriteRenderer render;
	BoxCollider2D box;
	bool clear;
	public string colliderWithTag=string.Empty;
	// Use this for initialization
	void Start () {
		render=GetComponent<SpriteRenderer>();
		box=GetComponent<BoxCollider2D>();
		if(init){
			if(style==STYLE.XOA_MO){
				alpha=1;
				render.material.color=new Color(1,1,1,alpha);
			}else{
				alpha=0;
				render.material.color=new Color(1,1,1,alpha);
			}
		}
	}
	
	public void erase(float a){
		if(style==STYLE.XOA_MO){
			alpha-=a;
			if(alpha<0){
				alpha=0;
			}
			render.material.color=new Color(1,1,1,alpha);
			if(alpha==0){
				clear=true;
				box.enabled=false;
				Finish();
			}
		}
		else{
			alpha+=a;
			if(alpha>1){
				alpha=1;
			}
			render.material.color=new Color(1,1,1,alpha);
			if(alpha==1){
				clear=true;
				box.enabled=false;
				Finish();
			}
		}
	}
	public abstract void Finish();
	void OnTriggerStay2D(Collider2D colliWith){
		if(colliWith.gameObject.tag==colliderWithTag){
			// A time of zero or less would divide by zero or reverse the fade, so it resets to 1.
			// Each frame adds deltaTime/time, so a time of 2 finishes after 2 seconds of contact.
			if(time<=0){
				time=1;
			}
			erase((Time.deltaTime)/time);
		}
	}
	public bool getClear(){
		return clear;
	}
}
