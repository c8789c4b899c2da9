/*
 * Shows or hides a privacy button and a policy popup from the flags parsed by LoadRemotePolicy on
 * "LoadAdsApp". Awake sets the initial visibility once. Then every frame, the button is hidden
 * when TestConnect reports a lost connection and re-synced to BtPrivacyShow while connected. If
 * the flags change after Awake, only the button follows them; the popup keeps the state Awake gave
 * it.
 */
using UnityEngine;

public class RemoteControlPolicy : MonoBehaviour {
    public GameObject BtPrivacy;
    public GameObject PopUpPolicy_destroy;
    public GameObject PopUpPolicy2_dontDestroy;
    LoadRemotePolicy RemoteCtrl;
    TestConnect TestConnect;
    void Awake()
    {
        // Reads the remote flags and the connection from LoadAdsApp's LoadRemotePolicy and
        // TestConnect. Without that object the button stays hidden and nothing later runs.
        if (GameObject.Find("LoadAdsApp") != null)
        {
            RemoteCtrl = GameObject.Find("LoadAdsApp").GetComponent<LoadRemotePolicy>();
            TestConnect=GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();
        }
        else
        {
            BtPrivacy.SetActive(false);
            // Disabling stops Update, which would otherwise dereference the unset RemoteCtrl and
            // TestConnect.
            enabled = false;
            return;
        }

        if (RemoteCtrl.BtPrivacyShow == LoadRemotePolicy.ParentsControl.Off)
        {
            BtPrivacy.SetActive(false);
        }
        else
        {
            BtPrivacy.SetActive(true);
        }
        if (RemoteCtrl.PolicyShow == LoadRemotePolicy.PolicyControl.Off)
        {
            // The popup reference is optional; when it is null, it is skipped.
            if (PopUpPolicy_destroy != null)
            {
                PopUpPolicy_destroy.SetActive(false);
            }
        }
        else
        {
            if (PopUpPolicy_destroy != null)
            {
                PopUpPolicy_destroy.SetActive(true);
            }
        }

    }
	// Use this for initialization
	void Start () {

	}
    void ShowPopup() {
        PopUpPolicy2_dontDestroy.SetActive(true);
    }
	private void Update () {
        // CheckBtPrivacy runs second. If Connected is true and the flag is On, it shows the button
        // again in the same frame, even when InternetConnect() returned false.
        CheckConnect();
        CheckBtPrivacy();

    }
    private void CheckConnect() {
        if (!TestConnect.InternetConnect() || !TestConnect.Connected)
        {
            if (BtPrivacy.activeInHierarchy == true)
            {
                BtPrivacy.SetActive(false);
            }
        }
    }
    private void CheckBtPrivacy() {

        // While disconnected, this does nothing, so hiding is left to CheckConnect.
        if (TestConnect.Connected)
        {
            if (RemoteCtrl.BtPrivacyShow == LoadRemotePolicy.ParentsControl.On)
            {
                if (!BtPrivacy.activeInHierarchy)
                    BtPrivacy.SetActive(true);
            }


            if (RemoteCtrl.BtPrivacyShow == LoadRemotePolicy.ParentsControl.Off)
            {
                if (BtPrivacy.activeInHierarchy)
                    BtPrivacy.SetActive(false);
            }
        }
    }
}
