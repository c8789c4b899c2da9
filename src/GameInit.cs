/*
 * A serializable pair of a link string and a sprite, read and written through small accessors.
 */
using UnityEngine;

[System.Serializable]
public class GameInit 
{
	public string link;  
	public Sprite imgShow;  

	public GameInit()
	{
	}

	public GameInit(string linkNew, Sprite sprite)
	{  
		link = linkNew;
		imgShow = sprite;
	}

	public string GetLink()
	{	
		// ToString on the field throws when link is null, rather than returning null.
		return link.ToString();
	}

	public Sprite GetImage()
	{	
		return imgShow;
	}
	
	public void SetLink(string s)
	{
		link = s;
	}
	
	public void SetImage(Sprite img)
	{
		imgShow = img;
	}

	public void ShowInfo()
	{
	}
}
