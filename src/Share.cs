/*
 * Captures the screen to a PNG file in the app's persistent data folder and, outside the editor,
 * sends it with an Android ACTION_SEND intent. Clicks are ignored while a capture coroutine runs,
 * because isProcessing is set when the coroutine starts and cleared at its end.
 */
using UnityEngine;
using System.IO;
using System;
using System.Collections;

public class Share : MonoBehaviour
{

    private bool isProcessing;

    void OnMouseDown()
    {
        if (!isProcessing)
        {
            StartCoroutine(ShareScreenshot());
        }
    }


    public IEnumerator ShareScreenshot()
    {
        isProcessing = true;

        // Waiting for the end of the frame lets ReadPixels copy the finished frame rather than a
        // partly rendered one.
        yield return new WaitForEndOfFrame();

        // create the texture
        Texture2D screenTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
        // put buffer into texture
        screenTexture.ReadPixels(new Rect(0f, 0f, Screen.width, Screen.height), 0, 0);
        screenTexture.Apply();

        // convert texture to PNG
        byte[] dataToSave = screenTexture.EncodeToPNG();
        // The texture is destroyed once encoded, so a screen-sized texture does not stay in memory
        // after each capture.
        Destroy(screenTexture);

        // save the image
        string destination = Path.Combine(Application.persistentDataPath,
                                 System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");
        File.WriteAllBytes(destination, dataToSave);

        if (!Application.isEditor)
        {
            // block to open the file and share it ------------START
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
            AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
            AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + destination);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
            intentObject.Call<AndroidJavaObject>("setType", "image/png");
            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
            currentActivity.Call("startActivity", intentObject);
            //-------------------------------END

        }
        // finished
        isProcessing = false;
    }
}
