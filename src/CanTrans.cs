/*
 * On Finish, spawns the star prefab at this position and then runs OnFinish if it is set.
 */
using UnityEngine;
public class CanTrans : CanTransItem {

	public GameObject star;
	public EventDelegate OnFinish;

	public override void Finish ()
	{
		Instantiate (star, transform.position, Quaternion.identity);
		if (OnFinish != null) {
			OnFinish.Execute ();
		}
	}
}
