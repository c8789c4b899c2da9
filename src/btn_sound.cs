/*
 * Toggles game sound on click. It flips the static paraGlobal.sound flag, sets the global listener
 * volume to 1 or 0, and shows soundoff while muted. Start applies the stored flag when the button
 * loads.
 */
using UnityEngine;

public class btn_sound : MonoBehaviour
{	
	public GameObject soundoff;
	// Use this for initialization
	void Start () {			
		if (!paraGlobal.sound)
		{
			soundoff.SetActive(true);
			AudioListener.volume = 0;
		}
		else
		{
			AudioListener.volume = 1;
			soundoff.SetActive(false);
		}
	}	
	
	void OnMouseDown()
	{
		if (!paraGlobal.sound)
		{						
			paraGlobal.sound = true;
			soundoff.SetActive(false);	
			AudioListener.volume = 1;
		}
		else 
		{						
			paraGlobal.sound = false;
			soundoff.SetActive(true);
			AudioListener.volume = 0;
		}
	}	
}
