using UnityEngine;

public class PressButtonInDialogQuit : MonoBehaviour 
{
	/// <summary>
	/// Method name sent to OJReceive; a missing receiver is ignored.
	/// </summary>
	public string mess;	
	public GameObject OJReceive;
	// Use this for initialization
	void Start () 
	{	
	}
	

	// Update is called once per frame
	void Update () 
	{		
	}	
	
	void OnMouseDown()
	{	
		OJReceive.SendMessage(mess, SendMessageOptions.DontRequireReceiver);	
	}
}
