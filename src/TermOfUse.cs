/*
 * Handlers for a terms popup: open a fixed privacy page chosen by npt, load the HomeLoading scene
 * on OK, or hide or destroy the popup object.
 */
using UnityEngine;

public class TermOfUse : MonoBehaviour
{
	public enum NPT
	{
		OZON,
	}	
	
	public NPT npt;
	// Use this for initialization	
	void Awake()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	public void OpenLinkHome()
	{
		switch(npt)
		{
			case NPT.OZON:
				Application.OpenURL("http://www.app-maker.example/privacy/");
			break;	
			
		}
	}

	public void PressOK()
	{
		Application.LoadLevel("HomeLoading");		
	}
	
	public void ClosePopup()
	{
		this.gameObject.SetActive(false);
	}
	
	public void DestroyPopup()
	{
		Destroy(this.gameObject);
	}
}
