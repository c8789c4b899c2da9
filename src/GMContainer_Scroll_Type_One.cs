/*
 * A scrolling container that shows one tool group at a time. Its children are groups, and the
 * active grandchildren of the shown group are the pressable items. getTool activates one group,
 * rebuilds the item list and slides the group in. When the init flag is set, initList lays the
 * items out in a row or column and sets the scroll bounds. A tap forwards OnPressed to the first
 * item whose square hit area contains the pointer.
 */
using UnityEngine;
using System.Collections.Generic;
public class GMContainer_Scroll_Type_One : MoveAndTouchContainerAbstract {
	private List<itemPress> items = new List<itemPress>();
	public float drange = 1f;
	private float dheight;
	private float dlength;
	public float adjust = 0.2f;
	public bool init;

	public override void Prepare ()
	{
		// Starts with the first group shown; getTool counts children from 1.
		getTool (1);	
	}


	public override void StartHold ()
	{
		
	}
	public override void Holding ()
	{
		
	}
	public override void FinishHold ()
	{
		
	}
	public override void OnPressed ()
	{
		Vector3 v = getMousePos ();
		for (int i = 0; i < items.Count; i++) {
			if (check (v, items [i].getPos())) {
				items [i].OnPressed ();
				break;
			}
		}
	}

	/// <summary>
	/// The hit test is a square extending drange each way from the item's position, with strict
	/// bounds.
	/// </summary>
	public bool check(Vector3 mouse,Vector3 target){
		if (mouse.x < target.x + drange && mouse.x > target.x - drange
			&& mouse.y < target.y + drange && mouse.y > target.y - drange) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Only active grandchildren under active children are collected, in hierarchy order.
	/// </summary>
	public void initList(){
		items.Clear ();
		dlength = 0;
		dheight = 0;
		foreach (Transform child in transform) {
			if (child.gameObject.activeSelf) {
				foreach (Transform child1 in child) {
					GameObject childOfChild = child1.gameObject;
					if (childOfChild.activeSelf) {
						items.Add (childOfChild.GetComponent<itemPress> ());
					}
				}
			}
		}
		// Vertical example: sizes 1 and 2, adjust 0.2 give dlength 3.2. Items land at target.y +
		// 1.0 and target.y - 0.7, so 0.2 separates their edges. With lengthOfScroll 1, the bounds
		// become -1.1 to 1.1.
		if (init) {
			if (type == SCROLLTYPE.VERTICAL) {
				for (int i = 0; i < items.Count; i++) {
					dlength += items [i].getSizeY () + adjust;
				}
				dlength -= adjust;
				setBox (lengthOfScroll / 2 - dlength / 2, -lengthOfScroll / 2 + dlength / 2);
				for (int i = 0; i < items.Count; i++) {
					dheight += items [i].getSizeY () / 2 + adjust / 2;
					items [i].setPos (new Vector3 (target.position.x,
						target.position.y - dheight + dlength / 2,
						target.position.z));
					dheight += items [i].getSizeY () / 2 + adjust / 2;
				}
			} else {
				dlength = 0;
				for (int i = 0; i < items.Count; i++) {
					dlength += items [i].getSizeX () + adjust;
				}
				dlength -= adjust;
				setBox (lengthOfScroll/2 - dlength/2,-lengthOfScroll/2 + dlength/2);
				for (int i = 0; i < items.Count; i++) {
					dheight += items [i].getSizeX () / 2 + adjust/2;
					items [i].setPos (new Vector3 (target.position.x + dheight - dlength/2,
						target.position.y,
						transform.position.z));
					dheight += items [i].getSizeX () / 2 + adjust/2;
				}
			}
		}
	}

	/// <summary>
	/// Only the i-th child stays active and becomes target; it is placed 10 units off-axis and
	/// tweened back to its position.
	/// </summary>
	public void getTool(int i){
		int childCount = 0;
		foreach (Transform child in transform) {
			childCount++;
			if (childCount != i) {
				child.gameObject.SetActive (false);
			} else {
				child.gameObject.SetActive (true);
				target = child;
			}		
		}
		initList ();
		if (type == SCROLLTYPE.VERTICAL) {
			target.position += Vector3.up*10f;
			Animation(target.position - Vector3.up*10f);
		} else {
			target.position += Vector3.left*10f;
			Animation (target.position - Vector3.left*10f);
		}

	}
}
