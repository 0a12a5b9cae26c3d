/*
 * Closes the store: pressing shrinks the button by 0.04 on x and y, and releasing restores that
 * size, hides the store popup and shows the play button again, the reverse of Store.
 */
using UnityEngine;

public class closeGuiStor : MonoBehaviour {

    public GameObject storePop;
    public GameObject playBut;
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
        storePop.SetActive(false);
        playBut.SetActive(true);
    }
}
