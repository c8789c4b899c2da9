/*
 * Fetches a pipe-separated settings string from LinkServer at start and parses its key=value
 * fields into the case, timing and show flags. The ad fields go to LoadXmlImage and LoadAdsInApp
 * on the object named "LoadAdsApp". Three seconds later, a one-shot invoke fetches
 * LinkServerForEnd, whose four fields go to the end parsers of those same components. A failed
 * request is ignored, so the inspector defaults remain. Each parse needs enough fields and an "="
 * in every field used, or indexing throws.
 */
using UnityEngine;
using System.Collections;

public class LoadRemotePolicy : MonoBehaviour
{
 

    public string LinkServer;
    public string LinkServerForEnd;
    /// <summary>
    /// Holds the text of the most recent response; both fetches write it, so the later one
    /// overwrites the earlier.
    /// </summary>
    string StringDataJson;
    public int loadTime = 5;
    public int showTime = 2;
    public PolicyControl PolicyShow = PolicyControl.On;
    /// <summary>
    /// These defaults hold until a first response parses, when int.Parse overwrites them.
    /// </summary>
    public int caseToUse = 2;
    public ParentsControl BtPrivacyShow;
    bool CountTime;
    void Awake()
    {
        // The object survives scene loads, so the parsed flags stay readable after scene changes.
        DontDestroyOnLoad(gameObject);
    }
    // Use this for initialization
    void Start()
    {
        RequestFromServer();
        // The end request starts on a timer, not when the first request finishes, so the two
        // responses may be parsed in either order.
        InvokeRepeating("delayEndDownload", 3f, 3f);
    }
    void delayEndDownload() {
        // Called with no arguments, this stops every pending Invoke on this behaviour, so the
        // repeating call runs only once.
        CancelInvoke();
        RequestFromServer2();
        Debug.Log("DOWNLOAD END");
    }

    #region EndDownload server
    public void RequestFromServer2()
    {
        WWW www = new WWW(LinkServerForEnd);
        StartCoroutine(WaitForRequestData2(www));
    }
    IEnumerator WaitForRequestData2(WWW www)
    {
        yield return www;
        if (www.error == null)
        {
            StringDataJson = www.text.ToString();
            ParseDataServerEnd(StringDataJson);
        }
    }
    public enum ParentsControl
    {
        Off, On
    }
    public enum PolicyControl
    {
        Off, On
    }
    void ParseDataServerEnd(string data)
    {
        // Needs at least four fields: [0] in-app ad ids, [1] in-app ad URL, [2] Ncnasfile URL, [3]
        // Ncnasfile flag. Each value is the text between the first and second "=", so "ids=1,2"
        // yields "1,2".
        string[] word = data.Split(new string[] { "|" }, System.StringSplitOptions.None);
        string[] urlNcnasfile = word[2].Split(new string[] { "=" }, System.StringSplitOptions.None);
        string[] isOnNcnasfile = word[3].Split(new string[] { "=" }, System.StringSplitOptions.None);
        // The flag is passed before the URL, the reverse of their field order.
        GameObject.Find("LoadAdsApp").GetComponent<LoadXmlImage>().ParseDataServerEnd(isOnNcnasfile[1], urlNcnasfile[1]);
        string[] idsInappAds = word[0].Split(new string[] { "=" }, System.StringSplitOptions.None);
        string[] urlInappAds = word[1].Split(new string[] { "=" }, System.StringSplitOptions.None);
        GameObject.Find("LoadAdsApp").GetComponent<LoadAdsInApp>().ParseDataServerEnd(idsInappAds[1], urlInappAds[1]);
    }
    #endregion


    #region Get Data From Server
    public void RequestFromServer()
    {
        WWW www = new WWW(LinkServer);
       StartCoroutine(WaitForRequestData(www));
    }
    IEnumerator WaitForRequestData(WWW www)
    {
        yield return www;
        if(www.error == null){
            StringDataJson = www.text.ToString();
            ParseDataServer(StringDataJson);
        }
    }
    void ParseDataServer(string data)
    {
        // Field order: [0] privacy button, [1] policy, [2] case, [3] load time, [4] show time, [5]
        // and [6] in-app ads ids and image URL, [7] and [8] Ncnasfile URL and flag. Nine fields
        // are required.
        string[] word = data.Split(new string[] { "|" }, System.StringSplitOptions.None);
        string[] BtPrivacyCtrl = word[0].Split(new string[] { "=" }, System.StringSplitOptions.None);
        string[] policyControl = word[1].Split(new string[] { "=" }, System.StringSplitOptions.None);
        string sOn = "on";
        string Case = word[2].Split(new string[] { "=" }, System.StringSplitOptions.None)[1];
        string LoadTime = word[3].Split(new string[] { "=" }, System.StringSplitOptions.None)[1];
        string ShowTime = word[4].Split(new string[] { "=" }, System.StringSplitOptions.None)[1];
        // Non-numeric text throws FormatException here, which aborts the rest of the parse, so the
        // ad components and show flags are left unchanged.
        caseToUse = int.Parse(Case);
        loadTime = int.Parse(LoadTime);
        showTime = int.Parse(ShowTime);

        string[] urlNcnasfile = word[7].Split(new string[] { "=" }, System.StringSplitOptions.None);
        string[] isOnNcnasfile = word[8].Split(new string[] { "=" }, System.StringSplitOptions.None);
        GameObject.Find("LoadAdsApp").GetComponent<LoadXmlImage>().ParseDataServer(isOnNcnasfile[1], urlNcnasfile[1]);




        string[] idsInappAds = word[5].Split(new string[] { "=" }, System.StringSplitOptions.None);
        string[] urlInappAds = word[6].Split(new string[] { "=" }, System.StringSplitOptions.None);
        GameObject.Find("LoadAdsApp").GetComponent<LoadAdsInApp>().ParseDataServer(idsInappAds[1], urlInappAds[1]);
       
        // The match is case-sensitive: only exactly "on" gives On, while "On" or "ON" gives Off.
        if (BtPrivacyCtrl[1].Equals(sOn))
        {
            BtPrivacyShow = ParentsControl.On;
           
        }
        else
        {
            BtPrivacyShow = ParentsControl.Off;
          
        }
        if (policyControl[1].Equals(sOn))
        {
            PolicyShow = PolicyControl.On;
         
        }
        else
        {
            PolicyShow = PolicyControl.Off;
        }
    }
    #endregion
    // Update is called once per frame
    void Update()
    {
        
    }

}
