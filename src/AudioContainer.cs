/*
 * Keeps one instance across scenes that plays a clip by index at its position while sound is
 * enabled.
 */
using UnityEngine;

public class AudioContainer : MonoBehaviour
{
	public static AudioContainer current;
	public AudioClip[] audio;
	void Start(){
		if(current == null){
			current=this;
		}else{
			Destroy(gameObject);
		}
		DontDestroyOnLoad(gameObject);
	}
	public void play(int i){
		if(paraGlobal.sound){
			if(current!=null){
				AudioSource.PlayClipAtPoint(audio[i],transform.position);
			}
		}
	}
}
