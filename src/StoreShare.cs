/*
 * Handles two buttons in the store popup, found by name with a 3D physics raycast from the mouse.
 * Both shrink on press and grow back on release. Releasing on ShareSt adds one saved green ball,
 * shows the share screen and shares a screenshot. Releasing on WatchVid adds three and opens a
 * random video. The screenshot coroutine puts the popup back when it finishes.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class StoreShare : MonoBehaviour {

    public GameObject storePop;
    public GameObject shareScreen;

    /// <summary>
    /// Set while a capture runs, so repeated clicks start only one share at a time.
    /// </summary>
    private bool isProcessing;

    /// <summary>
    /// Video addresses; one of them is opened at random on each WatchVid release.
    /// </summary>
    string[] videos = { "https://www.youtube.com/watch?v=C8tMdVOFvIw", "https://www.youtube.com/watch?v=OkxMFoWDyNg", "https://www.youtube.com/watch?v=8trEa-uOTc4", "https://www.youtube.com/watch?v=-YPWaTESMJM" };

    // Use this for initialization
    void Start () {
        // The share screen is hidden until a share starts.
        shareScreen.SetActive(false);
    }

    // Update is called once per frame
    void Update () {

        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit hit;
            hit = new RaycastHit();
            // Physics.Raycast hits only 3D colliders, so both buttons need one for these checks to
            // match.
            bool isHit = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit);
            if (isHit)
            {
                // Buttons are told apart by object name, so renaming them in the scene stops them
                // from working.
                if (hit.transform.gameObject.name == "ShareSt")
                {
                    GameObject tmpGO = hit.transform.gameObject;
                    // Press feedback: shrinks x and y by 0.04, undone by the matching release
                    // below.
                    tmpGO.transform.localScale = new Vector3(tmpGO.transform.localScale.x - .04f, tmpGO.transform.localScale.y - .04f, tmpGO.transform.localScale.z);
                }
                if (hit.transform.gameObject.name == "WatchVid")
                {
                    GameObject tmpGO = hit.transform.gameObject;
                    tmpGO.transform.localScale = new Vector3(tmpGO.transform.localScale.x - .04f, tmpGO.transform.localScale.y - .04f, tmpGO.transform.localScale.z);
                }
               
                
            }
            else
            {
                
            }
        }
        // Release is checked again with a new raycast, so the object under the pointer at release
        // decides the action.
        if (Input.GetMouseButtonUp(0))
        {
            RaycastHit hit;
            hit = new RaycastHit();
            bool isHit = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit);
            if (isHit)
            {
                if (hit.transform.gameObject.name == "ShareSt")
                {
                    GameObject tmpGO = hit.transform.gameObject;
                    tmpGO.transform.localScale = new Vector3(tmpGO.transform.localScale.x + .04f, tmpGO.transform.localScale.y + .04f, tmpGO.transform.localScale.z);
                    storePop.SetActive(false);
                    shareScreen.SetActive(true);
                    // The green ball is added on every ShareSt release, before the share is
                    // attempted and even when a capture is already running.
                    PlayerPrefs.SetInt("greenBallCoutKey", PlayerPrefs.GetInt("greenBallCoutKey", 0) + 1);
                    if (!isProcessing)
                    {
                        

                        StartCoroutine(ShareScreenshot());

                    }
                }

                if(hit.transform.gameObject.name == "WatchVid")
                {
                    GameObject tmpGO = hit.transform.gameObject;
                    tmpGO.transform.localScale = new Vector3(tmpGO.transform.localScale.x + .04f, tmpGO.transform.localScale.y + .04f, tmpGO.transform.localScale.z);
                    Debug.Log("Addin" + (PlayerPrefs.GetInt("greenBallCoutKey", 0) + 3));
                   
                    // Each WatchVid release adds three green balls to the saved count before the
                    // video opens.
                    PlayerPrefs.SetInt("greenBallCoutKey", PlayerPrefs.GetInt("greenBallCoutKey", 0) + 3);
                    // Random.Range with integers excludes the maximum, so with four entries the
                    // index is 0 to 3.
                    int index = Random.Range(0, videos.Length);
                    Application.OpenURL(videos[index]);
                }

                

            }
            else
            {
                
            }
        }

    }

    /// <summary>
    /// A mouse press on this object's own collider starts a share without awarding a green ball.
    /// </summary>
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

        // Waits for the end of the frame so the captured image is the fully rendered screen.
        yield return new WaitForEndOfFrame();

        Texture2D screenTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
        screenTexture.ReadPixels(new Rect(0f, 0f, Screen.width, Screen.height), 0, 0);
        screenTexture.Apply();

        byte[] dataToSave = screenTexture.EncodeToPNG();
        Destroy(screenTexture);

        // A name precise to the second; two shares in the same second reuse the same file.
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
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

            // Starts the share chooser through Unity's current Android activity; this block is
            // skipped in the editor.
            currentActivity.Call("startActivity", intentObject);

        }


        isProcessing = false;
        // Once sharing is handed off, the store popup returns and the share screen is hidden,
        // reversing the release handler.
        storePop.SetActive(true);
        shareScreen.SetActive(false);
    }
}
