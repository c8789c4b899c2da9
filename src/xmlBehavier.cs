/*
 * Cycles through the sprites in texture on each Escape press and, on click, opens the address at
 * the same index as the sprite now shown. texture and url are paired by index, so texture can hold
 * at most url's twelve entries.
 */
using UnityEngine;

public class xmlBehavier : MonoBehaviour {
	public Sprite[] texture;
	private SpriteRenderer myRenderer;      
	private int currentFrame = 0;
	string[] url= new string[]{"https://play.google.com/store/apps/details?id=com.example.game01","https://play.google.com/store/apps/details?id=com.example.game02","https://play.google.com/store/apps/details?id=com.example.game03","https://play.google.com/store/apps/details?id=com.example.game04","https://play.google.com/store/apps/details?id=com.example.game05","https://play.google.com/store/apps/details?id=com.example.game06","https://play.google.com/store/apps/details?id=com.example.game07","https://play.google.com/store/apps/details?id=com.example.game08","https://play.google.com/store/apps/details?id=com.example.game09","https://play.google.com/store/apps/details?id=com.example.game10","https://play.google.com/store/apps/details?id=com.example.game11","https://play.google.com/store/apps/details?id=com.example.game12"};

	void Start () {
		myRenderer = gameObject.GetComponent<SpriteRenderer>();
	}
	void Update () {

		if (Input.GetKeyDown (KeyCode.Escape) ) {
			// Wraps to 0 after the last sprite; with three sprites the frame runs 0, 1, 2, 0.
			if(currentFrame >= (texture.Length -1))
					currentFrame= 0;
				else
					currentFrame++;
			myRenderer.sprite = texture[currentFrame];
		}
	}

	void OnMouseDown(){
		// Before any Escape press currentFrame is 0, so the first address opens.
		Application.OpenURL(url[currentFrame]);
	}
}
