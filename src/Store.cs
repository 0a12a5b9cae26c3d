/*
 * Works as a store button: pressing shrinks it by 0.04 on x and y, and releasing restores that
 * size, hides the play button and shows the store popup.
 */
using UnityEngine;

public class Store : MonoBehaviour {

    public GameObject storePopup;
    public GameObject playButton;

	// Use this for initialization
	void Start () {
        // The store popup starts hidden and the play button visible.
        storePopup.SetActive(false);
        playButton.SetActive(true);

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
        playButton.SetActive(false);
        storePopup.SetActive(true);
    }
}
