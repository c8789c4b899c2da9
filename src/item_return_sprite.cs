/*
 * A click or OnPressed spawns a carry object at this item and tags it with this item's tag. It
 * gives the object sp_carry, or this item's own sprite if sp_carry is unset, and hands it to
 * BigHero to tween toward the matching scene slot.
 */
using UnityEngine;

public class item_return_sprite : itemPress
{
	 private SpriteRenderer render;
	 public GameObject carry;
	 public Sprite sp_carry;
	 
	 public paraGlobal.ITEM_TAG tag;
	 // Use this for initialization
	void Start () {
		render = GetComponent<SpriteRenderer>();
	}
	
	void OnMouseDown()
	{
		sendCarry();
	}

	public override void OnPressed()
	{
		sendCarry();
	}

	public void sendCarry()
	{
		if (render == null)
      	 {
         	   render = GetComponent<SpriteRenderer>();
       	 }
		GameObject _go = (GameObject) GameObject.Instantiate(carry, transform.position, Quaternion.identity );
		
		ItemCarry _ic = _go.GetComponent<ItemCarry>();
		_ic.setTag(tag);
		if (sp_carry == null)
		{
			_ic.setSprite(render.sprite);
		}
		else _ic.setSprite(sp_carry);
		 BigHero.current.sendTo( _go.transform, tag );
	}
}
