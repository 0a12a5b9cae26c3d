/*
 * Raises one ball's gravityScale in steps as play time passes thresholds, but only while the
 * static isTime flag is true. Start clears that flag, so no time accrues and gravity stays at 1
 * until other code sets isTime.
 */
using UnityEngine;

public class TimeAndGravity : MonoBehaviour {

  
    public float time;
    public GameObject ball;


    public static bool isTime;

    // Use this for initialization
    void Start()
    {
        isTime = false;



        ball.GetComponent<Rigidbody2D>().gravityScale = 1;

    }

    void FixedUpdate()
    {

        if (isTime)
        {
            // In FixedUpdate, Time.deltaTime is the fixed physics step, so this counts seconds of
            // scaled game time.
            time += Time.deltaTime;

            // The thresholds are checked in rising order without else, so the last one passed
            // wins; at 150 seconds gravity ends at 3.5.
            if (time >= 30)
            {
                ball.GetComponent<Rigidbody2D>().gravityScale = 1.5f;
            }
            if (time >= 60)
            {
                ball.GetComponent<Rigidbody2D>().gravityScale = 2;
            }
            if (time >= 90)
            {
                ball.GetComponent<Rigidbody2D>().gravityScale = 2.5f;
            }
            if (time >= 120)
            {
                ball.GetComponent<Rigidbody2D>().gravityScale = 3;
            }
            if (time >= 140)
            {
                ball.GetComponent<Rigidbody2D>().gravityScale = 3.5f;
            }
            if (time >= 180)
            {
                ball.GetComponent<Rigidbody2D>().gravityScale = 4;
            }
            if (time >= 220)
            {
                ball.GetComponent<Rigidbody2D>().gravityScale = 4.5f;
            }
            if (time >= 240)
            {
                ball.GetComponent<Rigidbody2D>().gravityScale = 5;
            }

           
        }
    }

}
