/*
 * When a clear or fill finishes, runs the matching event set in the inspector, if there is one,
 * and logs it.
 */
using UnityEngine;

public class CanErase : CanEraseable {
	public EventDelegate OnClearFinish;
	public EventDelegate OnFillFinish;
	public override void ClearFinish(){
		if(OnClearFinish!=null){
			OnClearFinish.Execute();
		}
		Debug.Log("Clear");
	}
	public override void FillFinish(){
		if(OnFillFinish!=null){
			OnFillFinish.Execute();
		}
		Debug.Log("Fill");
	}
}
