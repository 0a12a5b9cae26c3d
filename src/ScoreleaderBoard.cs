using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds fields only; no behaviour is defined.
/// </summary>
public class ScoreleaderBoard : MonoBehaviour {

    public Text highScoreText;
    public int highScore;
    public int currentScore;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
