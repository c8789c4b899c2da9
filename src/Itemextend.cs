/*
 * A ScrollItem subclass whose BasePrepare override does nothing.
 */
using UnityEngine;

public class Itemextend : ScrollItem
{
	/// <summary>
	/// The body is empty and never calls base.BasePrepare.
	/// </summary>
	public override void BasePrepare()
	{

	}
}
