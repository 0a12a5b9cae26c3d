using UnityEngine;

/// <summary>
/// Play button that loads the Main scene on release, after press feedback.
/// </summary>
public class playtap : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnMouseDown()
    {
        transform.localScale = new Vector3(transform.localScale.x - .04f, transform.localScale.y - .04f, transform.localScale.z);
    }

    void OnMouseUp()
    {
        transform.localScale = new Vector3(transform.localScale.x + .04f, transform.localScale.y + .04f, transform.localScale.z);
        // The scene load happens on release, so a press dragged away does not start the game.
        Application.LoadLevel("Main");
    }
}
