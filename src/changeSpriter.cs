/*
 * Advances a sprite renderer one frame per nextSprite call and stops at the last frame.
 */
using UnityEngine;

public abstract class changeSpriter : MonoBehaviour {
	public Sprite[] sprite;
	SpriteRenderer render;
	int currentFrame=0;
	// Use this for initialization
	void Start () {
		render=GetComponent<SpriteRenderer>();
	}
	public void nextSprite(){
		currentFrame++;
		// endFrame runs on reaching the last frame and again on every later call.
		if(currentFrame>=sprite.Length-1){
			currentFrame=sprite.Length-1;
			endFrame();
		}
		render.sprite=sprite[currentFrame];
	}
	public abstract void endFrame();
}
