using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the replay option only once Drop.drop reaches zero.
/// </summary>
public class GameHandler : MonoBehaviour {

	public GameObject replayByPower;

	// Use this for initialization
	void Start () {
        // Hidden at start so it appears only through replay.
        replayByPower.SetActive(false);

    }
	
	// Update is called once per frame
	void Update () {
        replay();
            }


    void replay()
    {
        if(Drop.drop ==0)
        {
            replayByPower.SetActive(true);
        }
    }
}
