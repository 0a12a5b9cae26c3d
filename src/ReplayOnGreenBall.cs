/*
 * Resumes play by spending one saved green ball when the click is released. With a saved count of
 * zero it loads the GUI scene instead. Otherwise it shows the pause button and basket, clears the
 * result texts, hides the popup and resets Drop's static counters.
 */
using UnityEngine;
using UnityEngine.UI;
public class ReplayOnGreenBall : MonoBehaviour {

    public Text scoreText;
    public GameObject basket;
    public GameObject pauseBut;
    public GameObject popup;
    public Text c;
    public Text h;
    public Text l;
    public Text gameLogo;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void fixedUpdate ()
    {
        
    }
    void OnMouseUp()
    {
        int greenBalls = PlayerPrefs.GetInt("greenBallCoutKey", 0);
        Debug.Log("greenBallScore: " + greenBalls);
        if (greenBalls == 0)
        {
            Application.LoadLevel("GUI");
        }
        else
        {

        pauseBut.SetActive(true);
        // Sets normal time flow again before play resumes.
        Time.timeScale = 1;
        c.text = string.Empty;
        h.text = string.Empty;
        l.text = string.Empty;
        gameLogo.text = string.Empty;
        basket.SetActive(true);
        popup.SetActive(false);
            
            
            
           
            // Both the saved value and GreenBallCount's static tally drop by one, keeping them
            // equal, since GreenBallCount writes the static back on its next catch.
            PlayerPrefs.SetInt("greenBallCoutKey",PlayerPrefs.GetInt("greenBallCoutKey")-1);
            GreenBallCount.greenBallScore--;
            Drop.drop = 10;
            Drop.isTimer = true;

        }
       
    }
}
