/*
 * Shows a quit dialog whose layout depends on whether the TestConnect component on the
 * "LoadAdsApp" object reports Connected. When connected, the dialog shows the rate button, the
 * frames, the first yes/no pair and two ad images; otherwise it shows the second background and
 * the second yes/no pair. Awake caches that component and sets the first layout, and OnEnable
 * reapplies the layout each time the dialog opens and starts or stops the ads on the images. The
 * buttons quit, resume the game after the pause set by FullScreen, or open store pages.
 */
using UnityEngine;

public class DialogQuit : MonoBehaviour
{
    public  GameObject  rateButt;
    public  GameObject	box;
    public  GameObject	bg1;
    public  GameObject	bg2;
    public  GameObject	frames;
    public  GameObject	no1;
    public  GameObject	no2;
    public  GameObject	yes1;
    public  GameObject	yes2;
    public  GameObject	img1;
    public  GameObject	img2;

    private TestConnect Connect;
	public static string myURL = "com.drabebex.GardeningClothesWashing";

    // Use this for initialization
    void Start()
    {
    }

    void Awake()
	{
        // Awake runs before the first OnEnable, so Connect is set before OnEnable reads it; if
        // "LoadAdsApp" is absent, this line throws a null reference.
        Connect = GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();
        if (Connect.Connected)
        {
            bg2.SetActive(false);
            bg1.SetActive(true);
            rateButt.SetActive(true);
            frames.SetActive(true);
            no1.SetActive(true);
            yes1.SetActive(true);
            no2.SetActive(false);
            yes2.SetActive(false);
            img1.SetActive(true);
            img2.SetActive(true);
        }
        else
        {
            rateButt.SetActive(false);
            bg1.SetActive(false);
            bg2.SetActive(true);
            frames.SetActive(false);
            no1.SetActive(false);
            yes1.SetActive(false);
            no2.SetActive(true);
            yes2.SetActive(true);
            img1.SetActive(false);
            img2.SetActive(false);
        }
    }

	void OnEnable()
	{
        // The connection state can change between openings, so the whole layout is rebuilt every
        // time the dialog becomes active, not only once in Awake.
        if (Connect.Connected)
        {
            bg2.SetActive(false);
            bg1.SetActive(true);
            rateButt.SetActive(true);
            frames.SetActive(true);
            no1.SetActive(true);
            yes1.SetActive(true);
            no2.SetActive(false);
            yes2.SetActive(false);
            img1.SetActive(true);
            img2.SetActive(true);

            img1.GetComponent<AppInAppAdsZoneB>().ShowAds();
            img2.GetComponent<AppInAppAdsZoneB>().ShowAds();
        }
        else
        {
            rateButt.SetActive(false);
            bg1.SetActive(false);
            bg2.SetActive(true);
            frames.SetActive(false);
            no1.SetActive(false);
            yes1.SetActive(false);
            no2.SetActive(true);
            yes2.SetActive(true);
            // disableShit is called only on images that are still active, just before they are
            // hidden.
            if (img1.activeSelf)
            {
                img1.GetComponent<AppInAppAdsZoneB>().disableShit();
            }
            if (img2.activeSelf)
            {
                img2.GetComponent<AppInAppAdsZoneB>().disableShit();
            }
            img1.SetActive(false);
            img2.SetActive(false);
        }
        
    }

    /// <summary>
    /// Switches to the offline layout like OnEnable's else branch, but leaves img1 and img2 and
    /// their ads untouched.
    /// </summary>
    public void disableA()
    {
        rateButt.SetActive(false);
        bg1.SetActive(false);
        bg2.SetActive(true);
        frames.SetActive(false);
        no1.SetActive(false);
        yes1.SetActive(false);
        no2.SetActive(true);
        yes2.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void QuitGame()
    {
        // Clears the audio pause and time freeze set by FullScreen.showQuitDialog before quitting.
        AudioListener.pause = false;
        Time.timeScale = 1;
        Application.Quit();
    }

    /// <summary>
    /// Mirrors the closing branch of FullScreen.showQuitDialog, reading EnableBanner and
    /// isSpecialCase from the FullScreen on the "Camera" object.
    /// </summary>
    public void ContinueGame()
    {
        AudioListener.pause = false;
        Time.timeScale = 1;
        if (GameObject.Find("Camera").GetComponent<FullScreen>().EnableBanner)
        {
            MyAdsManager.ShowBanner();
        }
        gameObject.SetActive(false);
        if (GameObject.Find("Camera").GetComponent<FullScreen>().isSpecialCase)
        {
            box.SetActive(true);
        }
    }

    public void MoreGame()
    {
		// myURL is static, so every instance opens the same market-scheme store page.
		string url = "market://details?id=" + myURL;
		Application.OpenURL(url);
    }

    public void OtherGame()
    {
        MyAdsManager.ShowMoreGame();
    }
}
