/*
 * Keeps a saved count of caught green balls: Start loads it from PlayerPrefs into a static tally,
 * each green-tagged trigger contact adds one, and every change is written back under the key the
 * store and replay code also read and change.
 */
using UnityEngine;
using UnityEngine.UI;

public class GreenBallCount : MonoBehaviour {

	public Text greenBallText;
	public int greenBallCout;
	public static int greenBallScore;

	
	private string greenBallCoutKey = "greenBallCoutKey";



	// Use this for initialization
	void Start () {
		greenBallCout = PlayerPrefs.GetInt (greenBallCoutKey, 0);
	
		greenBallScore =greenBallCout;
		UpdateGreenBallScore ();
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.gameObject.tag == "greenBall")
		{
			greenBallScore++;
			UpdateGreenBallScore ();
		}
	}

	void UpdateGreenBallScore()
	{
		PlayerPrefs.SetInt(greenBallCoutKey,greenBallScore);
	}
}
