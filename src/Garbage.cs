/*
 * Acts as a bin. When a collider with this object's tag enters, it spawns a rac copy that shows
 * the item's sprite and plays particle 0. It then deactivates the item and checks whether all
 * items are inactive. The first instance becomes current.
 */
using UnityEngine;

public class Garbage : MonoBehaviour {
	public static Garbage current;
	public Animator ani;
	public GameObject rac;
	public GameObject[] items;
	
	// Use this for initialization
	void Start () {
		 if (current == null)
         {
             current = this;
         }
         else
         {
              GameObject.Destroy(this.gameObject); 
         }
	}
	public void getRac(){
	   	
	}
	
	/// <summary>
	/// Returns true only once every entry of items is inactive, and then schedules OK two seconds
	/// later; an empty array counts as full.
	/// </summary>
	public bool CheckFull(){
		for (int i = 0; i < items.Length; i++ ){
			if (items[i].activeSelf==true){
				return false;
			}
		}
		Invoke("OK",2f);
		return true;
	}
	public void OK()
	{		
	}
	
	void OnTriggerEnter2D(Collider2D coli){//khi ném vào trong
		if (coli.gameObject.tag == (gameObject.tag)){
			GameObject _go = (GameObject)GameObject.Instantiate(rac,this.transform.position, Quaternion.identity);			
			GM.current.getParticle(0, this.transform.position);
			
			SpriteReturn _sr = coli.gameObject.GetComponent<SpriteReturn>();
			vutrac _vutrac =  _go.GetComponent<vutrac>();
			_vutrac.setSprite(_sr.getSprite());
			Invoke("getRac",.7f);

			coli.gameObject.SetActive(false);
			CheckFull();
		}
	}
}
