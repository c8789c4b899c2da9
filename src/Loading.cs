using UnityEngine;

public class Loading : MonoBehaviour {
GameObject canvasPause;

	int loadTime=5;
	int showTime=2;
	int caseToUse=2;
	public bool isSpecialCase=false;
	public GameObject loadingDone;

	public GameObject box;
	public GameObject box2;
	void Start () {

		#if UNITY_ANDROID
		MyAdsManager.HideBanner ();
		loadTime=GameObject.Find("LoadAdsApp").GetComponent<LoadRemotePolicy>().loadTime;
		showTime=GameObject.Find("LoadAdsApp").GetComponent<LoadRemotePolicy>().showTime;
		caseToUse=GameObject.Find("LoadAdsApp").GetComponent<LoadRemotePolicy>().caseToUse;

					GameObject.Find("bars").GetComponent<Animator> ().enabled = false;

		switch(caseToUse){
		case 1:

			timeSpend=0;
			docase1();
			break;
		case 2:
			timeSpend=-1;
			docase2();
			break;
		case 3:timeSpend=-1;
			docase3();
			break;
		}
			
		#endif
}
	void loadingCase(){
		timeSpend ++;
		Debug.Log ("timer " +timeSpend);
			if (timeSpend >= loadTime) {
				CancelInvoke();
				Next();
			}
	}
	public void startCaseone(){
			canvasPause.SetActive(true);
			float animationShow=2.0f/loadTime;
			Debug.Log("animationShow " +animationShow);
			GameObject.Find("bars").GetComponent<Animator> ().speed = animationShow;

			GameObject.Find("bars").GetComponent<Animator> ().enabled = true;
			InvokeRepeating ("loadingCase", 1f, 1f);
	}
	void docase1(){
		canvasPause=GameObject.Find ("bar");
		canvasPause.SetActive(false);
		if (MyAdsManager.GetNumAdsShow () < 4) {
			Debug.Log("MyAdsManager.interstitial.IsLoaded()  "+MyAdsManager.interstitial.IsLoaded());
			if (MyAdsManager.interstitial.IsLoaded ()) {

				
				Invoke("startCaseone",0.5f);
				MyAdsManager.ShowInterStitial ();
				

			} else {
				
				startCaseone();
			}
		}
		else {
			startCaseone();
		}

	}
	void docase2(){
		float animationShow=2.0f/loadTime;
		GameObject.Find("bars").GetComponent<Animator> ().speed = animationShow;
		GameObject.Find("bars").GetComponent<Animator> ().enabled = true;

		doLoadingCount();

				if(loadTime==0){
					if (MyAdsManager.GetNumAdsShow () < 4) {
					if(MyAdsManager.interstitial.IsLoaded()){

						CancelInvoke();
						MyAdsManager.ShowInterStitial();
						Next();
						

					}else{
							Next();
						}
						} else {
						Next();
					}
				}else
				InvokeRepeating ("doLoadingCount", 1f, 1f);
	}
	void docase3(){
		GameObject.Find ("bar").SetActive (false);
		if(MyAdsManager.GetNumAdsShow()<4){
							
					if(MyAdsManager.interstitial.IsLoaded()){
						
						
						MyAdsManager.ShowInterStitial();
						

					}
					else{
					
							
					}
				}else{
				
					
				}
				Next();
	}

	void ShowInterStitial(){
			if (MyAdsManager.GetNumAdsShow () < 4) {				
				if (MyAdsManager.interstitial.IsLoaded ()) {
					CancelInvoke();
					Next();
					MyAdsManager.ShowInterStitial ();

				}
			}
	}
	
	// Update is called once per frame
	void Update () { 


		
	}
	int timeSpend=-1;
void doLoadingCount(){
				timeSpend ++;
		Debug.Log ("timer " +timeSpend);
				if (timeSpend >= loadTime) {
					CancelInvoke();
					Next();
				}
				if(timeSpend>=showTime){
					ShowInterStitial();
				}
	}
	public void next2(){
		CancelInvoke();
				loadingDone.SetActive (false);
				GameObject.Find("Camera").GetComponent<FullScreen>().EnableBanner=true;
				MyAdsManager.ShowBanner ();
		if (isSpecialCase) {
			GameObject.Find ("Camera").GetComponent<FullScreen> ().isSpecialCase = true;
			box.SetActive (true);
			box2.SetActive (true);
		}

	}
	public void Next(){
		switch(caseToUse){
		case 1:
			InvokeRepeating("next2",0.2f,0.2f);
				break;
		case 2:
			InvokeRepeating("next2",0.2f,0.2f);
			break;
		case 3:
			
			loadingDone.SetActive (false);
			GameObject.Find("Camera").GetComponent<FullScreen>().EnableBanner=true;
			
			MyAdsManager.ShowBanner ();
			if (isSpecialCase) {
				GameObject.Find ("Camera").GetComponent<FullScreen> ().isSpecialCase = true;
				box.SetActive(true);
				box2.SetActive(true);
			}
			break;
		}
	}

	void OnDestroy(){

		}
}
