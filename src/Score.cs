/*
 * Adds ballValue to the static score on every trigger contact, whatever the tag, and shows it as
 * the caught count. When disabled it saves the score as the new high score only if it beats the
 * value loaded at Start.
 */
using UnityEngine;
using UnityEngine.UI;
public class Score : MonoBehaviour {

    public Text scoreText;
    public int ballValue; 
    public int highScore;
   
    public static int score;
   

    private string highScoreKey = "HighScore";

	void Start () {
        score = 0;
        highScore = PlayerPrefs.GetInt(highScoreKey, 0);
        UpdateScore();
	}
	
	void Update () {
        scoreText.text ="  Caught:"+ score.ToString();
	}

    void OnTriggerEnter2D(Collider2D col)
    {
        score += ballValue;
        UpdateScore();
        if (col.gameObject.tag =="redBall")
        {
            // Red balls also add five to Drop.drop, on top of being scored like any other ball.
            Drop.drop += 5;
        }

    }
    void UpdateScore()
    {
        scoreText.text = "  Caught:" + score.ToString();
    }

    void OnDisable()
    {
        if(score>highScore)
        {
            PlayerPrefs.SetInt(highScoreKey, score);
            PlayerPrefs.Save();
        }
        
    }
}
