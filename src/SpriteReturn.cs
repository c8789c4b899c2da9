/*
 * A Holdable whose only job is to report a sprite, which Garbage copies onto the object it spawns.
 */
using UnityEngine;

public class SpriteReturn : Holdable {
	public Sprite sprite_to_return;
	public int id;
	
	public override void Prepare()
	{
		// Falls back to the renderer's own sprite when no sprite was assigned.
		if (sprite_to_return == null)
			sprite_to_return = GetComponent<SpriteRenderer>().sprite;
	}
	
   	public override void StartHold () {
   	}
  
   	public override void Holding () {
   	}
  
   	public override void Moving () {
   	}
  
   	public override void FinishHold () {
   	}
	
	public override void End () { 
	}
	
	public Sprite getSprite(){
		
		return sprite_to_return;
	}
}
