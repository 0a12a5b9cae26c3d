using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits below the screen and counts the balls that fall past the basket; when no drop is left the
/// game stops and the game-over popup shows the score, the best score and the green-ball tokens.
/// </summary>
public class Drop : MonoBehaviour {

    public GameObject basket;
    public GameObject pauseBut;
    public GameObject popup;
    public Text c;
    public Text h;
    public Text l;
    public Text gameLogo;

    /// <summary>
    /// Drops left; red balls add 5 and a continue sets it back to 10.
    /// </summary>
    public static int drop;
    /// <summary>
    /// True while a run goes on, so the game ends only once until a continue sets it again.
    /// </summary>
    public static bool isTimer;

	// Use this for initialization
	void Start () {
        drop = 10;
        isTimer = true;
        popup.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
        if (isTimer && drop == 0)
        {
            isTimer = false;
            // The basket is hidden first, so Score.OnDisable saves the high score shown below.
            basket.SetActive(false);
            pauseBut.SetActive(false);
            popup.SetActive(true);
            c.text = "Caught:" + Score.score.ToString();
            h.text = "Best:" + PlayerPrefs.GetInt("HighScore", 0).ToString();
            l.text = "Green balls:" + PlayerPrefs.GetInt("greenBallCoutKey", 0).ToString();
            gameLogo.text = "Game Over";
            // ReplayOnGreenBall sets it back to 1 on a continue.
            Time.timeScale = 0;
        }
	}

    void OnTriggerEnter2D(Collider2D col)
    {
        if (drop > 0)
        {
            drop--;
        }
    }
}
