using UnityEngine;
using System.Collections;
using System;
using System.IO;

/// <summary>
/// Screenshot-and-share button; pressing starts the capture coroutine, releasing does nothing.
/// </summary>
public class Share : btneffect
{
	private bool isProcessing = false;
	public override void OnDown(){
		// The flag stops a second press from starting another capture while one is still running.
		if (!isProcessing)
			StartCoroutine(ShareScreenshot());
	}
	public override void OnUp(){
	}

    public IEnumerator ShareScreenshot()
    {
        // Set before the first yield so presses during the wait are ignored until the coroutine
        // finishes.
        isProcessing = true;

        // wait for graphics to render
        yield return new WaitForEndOfFrame();

        try
        {
            // Create screenshot Texture2D
            Texture2D screenTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
            // ReadPixels copies from the active render target, so it must run after WaitForEndOfFrame
            // or the frame may be incomplete.
            screenTexture.ReadPixels(new Rect(0f, 0f, Screen.width, Screen.height), 0, 0);
            // Apply uploads the read pixels; encoding before it would miss them.
            screenTexture.Apply();
            // Save Texture2D as PNG
            byte[] dataToSave = screenTexture.EncodeToPNG();
            // The texture is released once encoded, or each share would keep a full-screen one.
            Destroy(screenTexture);
        
            // Save screenshot Texture2D taken to the persistent data path
            string destination = Path.Combine(Application.persistentDataPath, System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");
			// The timestamp name has one-second resolution, so two shares within a second write to the
			// same file.
			File.WriteAllBytes(destination, dataToSave);
        
            // Only share when not running in the editor
            if (!Application.isEditor)
            {
                // Create new AndroidJavaClass intent representing the Android Intents class and its SEND action constant
                AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
                // Android sharing uses an ACTION_SEND intent with the PNG as EXTRA_STREAM and type
                // image/png.
                AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
                intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
            
                // Create new AndroidJavaClass URI representing the URI Java class; parse the file path of the screenshot Texture2D to get the URI for the Java URI object
                AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
                AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + destination);

                // Put the screenshot URI into the intent
                intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
                intentObject.Call<AndroidJavaObject>("setType", "image/png");

                // Instantiate the Android current activity and call startActivity to begin the intent
                AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
                // Starting the intent from Unity's current activity hands the image to whichever app
                // the user picks.
                currentActivity.Call("startActivity", intentObject);
            }
        }
        finally
        {
            // Cleared at the end, also when the write or the share throws, so later presses can share again.
            isProcessing = false;
        }
    }
}
