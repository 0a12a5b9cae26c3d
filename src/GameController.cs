/*
 * Spawns three kinds of falling balls at random horizontal positions across the screen and makes
 * them fall faster as play time grows. Start resets the time scale, measures how far from the
 * centre a ball may appear, then launches three endless spawn coroutines that share that width.
 * FixedUpdate adds elapsed time while the static isTime flag is true and raises gravityScale on
 * the objects being cloned. Instantiate copies their component values, so each new clone falls
 * with the gravity current at its spawn time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
 public class GameController : MonoBehaviour {
    
    public Text logoText;
     public Camera cam;
     public GameObject ball;  
    public GameObject redBall;
    public GameObject greenBall;  
    public float time;
     
     /// <summary>
     /// Static, so every GameController shares it and other code can stop or resume the clock
     /// without a reference; time grows only while this is true.
     /// </summary>
     public static bool isTime;
 
 
     /// <summary>
     /// Half-width of the spawn range: the world x of the screen's right edge minus a ball's
     /// half-width, so spawned balls start fully on screen; the range runs from -maxWidth to
     /// maxWidth.
     /// </summary>
     private float maxWidth;
 
     void Start() {
         // Restores normal time flow so WaitForSeconds in the spawners and the physics steps
         // advance even if a timeScale of zero was left set before this scene.
         Time.timeScale = 1;
        isTime = true;
        logoText.text = string.Empty;
        if (cam == null) {
             cam = Camera.main;
         }
         // The top-right pixel converted to world space gives the right edge's x; e.g. an
         // orthographic size of 5 at 16:9 gives about 8.89, and a half-width of 0.5 leaves
         // maxWidth at about 8.39.
         Vector3 upperCorner = new Vector3(Screen.width, Screen.height, 0.0f);
         Vector3 targetWidth = cam.ScreenToWorldPoint(upperCorner);
         float ballWidth = ball.GetComponent<Renderer>().bounds.extents.x;
        maxWidth = targetWidth.x - ballWidth;

        float redballWidth = redBall.GetComponent<Renderer>().bounds.extents.x;
        // Each of these assignments replaces the previous one, so only the green ball's half-width
        // ends up in maxWidth, and all three spawners use it.
        maxWidth = targetWidth.x - redballWidth;

        float greenballWidth = greenBall.GetComponent<Renderer>().bounds.extents.x;
        maxWidth = targetWidth.x - greenballWidth;


        // The three coroutines run side by side and read maxWidth each loop, so it must be set
        // before they start.
        StartCoroutine(Spawn());
        StartCoroutine(SpawnRed());
        StartCoroutine(SpawnGreen());

        ball.GetComponent<Rigidbody2D>().gravityScale = 1;
        redBall.GetComponent<Rigidbody2D>().gravityScale = 1;
        // The green ball starts with five times the gravity of the others and changes only once
        // more, at 240 seconds.
        greenBall.GetComponent<Rigidbody2D>().gravityScale = 5;
        
    }
 
     void FixedUpdate() {

        if (isTime)
        {
            // Inside FixedUpdate, Time.deltaTime returns the fixed physics step, so time counts
            // seconds of scaled game time.
            time += Time.deltaTime;
            // The checks climb with no else, so every threshold passed overwrites the last; at 95
            // seconds gravity is set to 1.5, then 2, then ends at 2.5.
            if (time >= 30)
            {
                ball.GetComponent<Rigidbody2D>().gravityScale = 1.5f;
                redBall.GetComponent<Rigidbody2D>().gravityScale = 1.5f;
            }
            if (time >= 60)
            {
                ball.GetComponent<Rigidbody2D>().gravityScale = 2;
                redBall.GetComponent<Rigidbody2D>().gravityScale = 2;
            }
            if (time >= 90)
            {
                ball.GetComponent<Rigidbody2D>().gravityScale = 2.5f;
                redBall.GetComponent<Rigidbody2D>().gravityScale = 2.5f;
            }
            if (time >= 120)
            {
                ball.GetComponent<Rigidbody2D>().gravityScale = 3;
                redBall.GetComponent<Rigidbody2D>().gravityScale = 3;
            }
            if (time >= 140)
            {
                ball.GetComponent<Rigidbody2D>().gravityScale = 3.5f;
                redBall.GetComponent<Rigidbody2D>().gravityScale = 3.5f;
            }
            if (time >= 180)
            {
                ball.GetComponent<Rigidbody2D>().gravityScale = 4;
                redBall.GetComponent<Rigidbody2D>().gravityScale = 4;
            }
            if (time >= 220)
            {
                ball.GetComponent<Rigidbody2D>().gravityScale = 4.5f;
                redBall.GetComponent<Rigidbody2D>().gravityScale = 4.5f;
            }
            if (time >= 240)
            {
                ball.GetComponent<Rigidbody2D>().gravityScale = 5;
                redBall.GetComponent<Rigidbody2D>().gravityScale = 5;
                greenBall.GetComponent<Rigidbody2D>().gravityScale = 6;
            }
            
            
        }
    }
         IEnumerator Spawn() {
         yield return new WaitForSeconds(0.5f);
         while (true) {
             // Balls appear at this spawner's own height, at a random x inside the on-screen
             // range.
             Vector3 SpawnPosition = new Vector3(Random.Range(-maxWidth, maxWidth), transform.position.y, 0.0f);
             Quaternion SpawnRotation = Quaternion.identity;
             Instantiate(ball, SpawnPosition, SpawnRotation);
             // Normal balls arrive 0.1 to 1 second apart, after a first wait of half a second.
             yield return new WaitForSeconds(Random.Range(0.1f, 1.0f));
         }
     }

    IEnumerator SpawnRed() {
        // Red balls first appear after 15 seconds, then one every 20 to 60 seconds.
        yield return new WaitForSeconds(15);
        while (true) {
            Vector3 SpawnPosition = new Vector3(Random.Range(-maxWidth, maxWidth), transform.position.y, 0.0f);
            Quaternion SpawnRotation = Quaternion.identity;
            Instantiate(redBall, SpawnPosition, SpawnRotation);
            yield return new WaitForSeconds(Random.Range(20.0f, 60.0f));
        }
    } 
    IEnumerator SpawnGreen() {
        // Green balls follow the same timing as red balls, on a separate random draw.
        yield return new WaitForSeconds(15);
        while (true) {
            Vector3 SpawnPosition = new Vector3(Random.Range(-maxWidth, maxWidth), transform.position.y, 0.0f);
            Quaternion SpawnRotation = Quaternion.identity;
            Instantiate(greenBall, SpawnPosition, SpawnRotation);
            yield return new WaitForSeconds(Random.Range(20.0f, 60.0f));
        }
    } 
}
