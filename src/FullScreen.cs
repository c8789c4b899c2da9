/*
 * Sets up the scene on start and routes the Escape key. At start it forces a 5:3 camera aspect,
 * makes every active GraphicRaycaster blocked by all object types, and shows or hides the banner
 * according to EnableBanner. Escape closes the first open popup found, in the order TermOfUse2,
 * TermOfUse1, xmlTems, and otherwise toggles the quit dialog. showQuitDialog pauses audio and time
 * while the dialog is up and restores them on close, hiding and showing the banner and box to
 * match.
 */
using UnityEngine;

public class FullScreen : MonoBehaviour
{
    public GameObject DialogQuit;
    public bool isSpecialCase;
    private UnityEngine.UI.GraphicRaycaster[] gr;
    public bool EnableBanner;
    public GameObject box;

    // Use this for initialization
    void Start()
    {

        GameObject.Find("Camera").GetComponent<Camera>().aspect = 5f / 3f;

        // FindObjectsOfType returns only active objects, so raycasters activated later keep their
        // own blocking setting.
        gr = FindObjectsOfType(typeof(UnityEngine.UI.GraphicRaycaster)) as UnityEngine.UI.GraphicRaycaster[];
        if (gr != null)
        {
            foreach (UnityEngine.UI.GraphicRaycaster h in gr)
            {
                h.blockingObjects = UnityEngine.UI.GraphicRaycaster.BlockingObjects.All;
            }
        }
        if (EnableBanner)
        {
            MyAdsManager.ShowBanner();
        }
        else
        {
            MyAdsManager.HideBanner();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Only the first match in this order is handled per key press, so one Escape closes
            // one popup.
            if (GameObject.Find("TermOfUse2") != null && GameObject.Find("TermOfUse2").activeSelf)
            {
                GameObject.Find("TermOfUse2").GetComponent<TermOfUse>().ClosePopup();
            }
            else if (GameObject.Find("TermOfUse1") != null && GameObject.Find("TermOfUse1").activeSelf)
            {
                GameObject.Find("TermOfUse1").GetComponent<TermOfUse>().ClosePopup();
            }
            else if (GameObject.Find("xmlTems") != null && GameObject.Find("xmlTems").activeSelf)
            {
                GameObject.Find("xmlTems").SetActive(false);
            }
            else if (DialogQuit != null)
            {
                showQuitDialog();
            }
        }
    }
    public void showQuitDialog()
    {
        if (!DialogQuit.activeInHierarchy)
        {
            AudioListener.pause = true;
            // With timeScale 0, Update still runs, so a second Escape reaches the else branch and
            // closes the dialog.
            Time.timeScale = 0;
            if (EnableBanner)
            {
                MyAdsManager.HideBanner();
            }
            DialogQuit.SetActive(true);
            if (isSpecialCase)
            {
                box.SetActive(false);
            }
        }
        else
        {
            AudioListener.pause = false;
            Time.timeScale = 1;
            if (EnableBanner)
            {
                MyAdsManager.ShowBanner();
            }
            if (isSpecialCase)
            {
                box.SetActive(true);
            }
            DialogQuit.SetActive(false);
        }
    }
}
