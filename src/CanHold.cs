/*
 * A concrete Holdable whose six callbacks all do nothing.
 */
using UnityEngine;

public class CanHold : Holdable {
	public override void Prepare ()
	{
		
	}
	public override void StartHold ()
	{
		
	}
	public override void Holding ()
	{
		
	}
	public override void Moving ()
	{
		
	}
	public override void FinishHold ()
	{
		
	}
	public override void End ()
	{
		
	}
}
