/*
 * Acts as a target slot. When a carried object with a matching tag enters, the slot takes its
 * sprite, plays particle 0 and destroys the carried object.
 */
using UnityEngine;

public class item_set_sprite : MonoBehaviour 
{
	public paraGlobal.ITEM_TAG tag;
	private SpriteRenderer render;
	
	
    // Use this for initialization
    void Start()
    {
		render = GetComponent<SpriteRenderer>();
    }
	
	 void OnTriggerEnter2D(Collider2D coli)
    {
        // Expects every entering collider to have an ItemCarry component.
        ItemCarry _ic = coli.gameObject.GetComponent<ItemCarry>();
        if (_ic.getTag() == tag){
		       if (render == null)
       		   {
           			render = GetComponent<SpriteRenderer>();
       		   }
		
				render.sprite = _ic.getSprite();
				// particle
			    GM.current.getParticle(0, this.transform.position );
				Destroy(coli.gameObject);  	
		}
	}
}
