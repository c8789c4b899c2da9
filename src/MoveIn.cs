using UnityEngine;

/// <summary>
/// The menu's slide in to the centre and back out.
/// </summary>
public class MoveIn : CanMoveItem {

	public void StartAnimationIn(){
		AnimationIn ();
	}

	public void StartAnimationOut(){
		AnimationOut ();
	}

	public override void prepare(){
	}

	public override void endAnimationIn(){
	}

	public override void endAnimationOut(){
	}
}
