/*
 * Captures the screen to a PNG file and, on a device, passes it to an Android send intent. A touch
 * on this GUITexture hides it when the touch begins and starts the capture when the touch ends; a
 * mouse press also starts it. isProcessing keeps a second capture from starting while one runs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.IO;

public class Share : MonoBehaviour {

    private bool isProcessing;

    // Update is called once per frame
    void Update() 
    {
        // Only the first touch is checked, and only while it is over this GUITexture.
        if (Input.touches.Length > 0 && GetComponent<GUITexture>().HitTest(Input.touches[0].position))
        {
            if (Input.touches[0].phase == TouchPhase.Began)
            {
                // The button is hidden on touch-down so it is not in the captured image.
                GetComponent<GUITexture>().enabled = false;

            }
            else if (Input.touches[0].phase == TouchPhase.Ended && !isProcessing)
            {

                StartCoroutine(ShareScreenshot());

            }
        }

    }

    void OnMouseDown()
    {
        Debug.Log("Just checking if sharin gbutton is workin or not");
        if (!isProcessing)
        {

            StartCoroutine(ShareScreenshot());

        }
    }

    public IEnumerator ShareScreenshot()
    {
        isProcessing = true;

        // Waits until rendering is done so ReadPixels reads the finished frame, not a partly drawn
        // one.
        yield return new WaitForEndOfFrame();

        // RGB24 keeps no alpha channel; the texture matches the screen size in pixels.
        Texture2D screenTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
        screenTexture.ReadPixels(new Rect(0f, 0f, Screen.width, Screen.height), 0, 0);
        screenTexture.Apply();
        // The screen is captured, so the button hidden on touch shows again.
        GetComponent<GUITexture>().enabled = true;

        byte[] dataToSave = screenTexture.EncodeToPNG();
        // The texture is freed once encoded; the PNG bytes stay usable.
        Destroy(screenTexture);

        // The file name is precise to the second, so two captures in the same second write to the
        // same file.
        string destination = Path.Combine(Application.persistentDataPath, System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");
        File.WriteAllBytes(destination, dataToSave);

        if (!Application.isEditor)
        {
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

            AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
            AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + destination);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
            intentObject.Call<AndroidJavaObject>("setType", "image/png");

            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            // Unity's current Android activity starts the intent, which opens the system share
            // chooser.
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

            currentActivity.Call("startActivity", intentObject);
            
        }


        // Cleared only after the intent is handed off, so touches or clicks before this point
        // start no new capture.
        isProcessing = false;
    }
}
