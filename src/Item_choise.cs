/*
 * Starts at zero scale; a click passes its tag to both the item container and the choice manager.
 */
using UnityEngine;

public class Item_choise : MonoBehaviour {
	public paraGlobal.ITEM_TAG tag;
	
	// Use this for initialization
	void Start () {		
		transform.localScale = Vector3.zero;
	}
	
	void OnMouseDown(){
		Items_Choise_Container.current.getItems(tag);
		Items_choiseMNG.current.getAni(tag);
	}
}
