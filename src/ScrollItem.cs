using UnityEngine;

/// <summary>
/// A tray item whose subclasses prepare themselves at Start.
/// </summary>
public class ScrollItem : itemPress {

	void Start () {
		BasePrepare ();
	}

	public virtual void BasePrepare(){
	}
}
