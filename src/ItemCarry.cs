/*
 * Holds the sprite and item tag of a carried object while it travels from the item that spawned it
 * to the slot that accepts it.
 */
using UnityEngine;

public class ItemCarry : MonoBehaviour
{
   	private SpriteRenderer render;
	private paraGlobal.ITEM_TAG tag;

	// Use this for initialization
	void Start () {
		render = GetComponent<SpriteRenderer>();
	}
	 
	 public void setSprite(Sprite s){
		 // setSprite can run right after Instantiate, before Start, so the renderer is fetched
		 // here if it is still missing.
		 if (render == null)
         {
            render = GetComponent<SpriteRenderer>();
         }
		 render.sprite = s;
	 }
	 
	 public Sprite getSprite()
	 {
		 if (render == null)
         {
            render = GetComponent<SpriteRenderer>();
         }	 
		 return render.sprite;
	 }
	 
	 public void setTag(paraGlobal.ITEM_TAG t){
		tag = t;
	 }
	 
	 public paraGlobal.ITEM_TAG getTag(){
		return tag;
	 }
}
