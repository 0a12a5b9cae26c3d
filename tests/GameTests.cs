/*
 * Drives the example game end to end by sending text commands through Program.Command and then
 * inspecting scene objects, saved PlayerPrefs values and the captured console text. The
 * constructor runs before every test: it points persistentDataPath at a fresh temporary folder,
 * captures console output, registers the scenes and loads the GUI scene. The helpers look objects
 * up through Engine by name or tag.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job played through the example's scenes as a player would, then the rules they rest on.
/// </summary>
public class GameTests {
    /// <summary>
    /// Collects everything the game prints, so tests can assert on logged intents, opened URLs and
    /// error lines.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public GameTests() {
        // A random folder per test means screenshot files from one test are never seen by another.
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        System.Console.SetOut(output);
        Scenes.Add();
        Engine.LoadScene("GUI");
    }

    static void Play(params string[] commands) {
        foreach (string command in commands) {
            Program.Command(command);
        }
    }

    /// <summary>
    /// The GameController on the Spawner object holds the ball prefabs and the play time that the
    /// tests read or set.
    /// </summary>
    static GameController Spawner() => Engine.Find("Spawner").GetComponent<GameController>();

    static string TextOf(string name) => Engine.Find(name).GetComponent<Text>().text;

    static GameObject[] Balls(string tag) => Engine.Active.Where(o => o.tag == tag).ToArray();

    /// <summary>
    /// The invariant culture keeps the decimal point a dot whatever the machine's locale; x = 1.5
    /// yields "1.5 -4", a target at the basket's height of -4.
    /// </summary>
    static string At(GameObject o) => o.transform.position.x.ToString(CultureInfo.InvariantCulture) + " -4";

    /// <summary>
    /// Ten balls fall past a basket moved out of their way.
    /// </summary>
    static void MissTenBalls() {
        // x = 10 lies outside the -2.75 to 2.75 band that spawned balls are held to, so nothing is
        // caught while the 12 seconds pass.
        Play("tap Play", "move Basket 10 -4", "wait 12");
    }

    /// <summary>
    /// Puts a ball made from the spawner's prefab on the basket, and lets it be caught.
    /// </summary>
    static void CatchOne(GameObject prefab) {
        // Without a using System directive, Object here is UnityEngine.Object.
        Object.Instantiate(prefab, Engine.Find("Basket").transform.position, Quaternion.identity);
        // The short wait lets a step run so the overlap with the basket is handled before the
        // caller asserts.
        Play("wait 0.02");
    }

    [Fact]
    public void PlayShrinksOnPressAndLoadsMainOnRelease() {
        GameObject play = Engine.Find("Play");
        Vector3 point = Camera.main.WorldToScreenPoint(play.transform.position);
        Engine.Press(point);
        // The fourth argument compares to 4 decimal places, so 1.96 is the pressed scale and 2 the
        // resting one.
        Assert.Equal(1.96f, play.transform.localScale.x, 4);
        Engine.Release(point);
        Assert.Equal(2f, play.transform.localScale.x, 4);
        // Basket exists only in the scene loaded on release, so finding it proves the scene
        // change.
        Assert.NotNull(Engine.Find("Basket"));
    }

    [Fact]
    public void StoreOpensThePopupAndCloseShowsPlayAgain() {
        Play("tap Store");
        Assert.Null(Engine.Find("Play"));
        Assert.NotNull(Engine.Find("ShareSt"));
        Play("tap Close");
        Assert.Null(Engine.Find("StorePopup"));
        Assert.NotNull(Engine.Find("Play"));
    }

    [Fact]
    public void StoreShareGivesATokenAndSharesAScreenshot() {
        Play("tap Store", "tap ShareSt");
        Assert.Equal(1, PlayerPrefs.GetInt("greenBallCoutKey"));
        string png = Directory.GetFiles(Application.persistentDataPath, "*.png").Single();
        Assert.Equal(new byte[] { 0x89, 0x50, 0x4E, 0x47 }, File.ReadAllBytes(png).Take(4));
        Assert.Contains("startActivity: android.content.Intent setAction(ACTION_SEND) putExtra(EXTRA_STREAM, android.net.Uri.parse(file://" + png + ")) setType(image/png)", output.ToString());
        Assert.NotNull(Engine.Find("ShareSt"));
        Assert.Null(Engine.Find("ShareScreen"));
    }

    [Fact]
    public void WatchVideoGivesThreeTokensAndOpensAVideo() {
        Play("tap Store", "tap WatchVid");
        Assert.Equal(3, PlayerPrefs.GetInt("greenBallCoutKey"));
        Assert.Contains("OpenURL: https://www.youtube.com/watch?v=", output.ToString());
    }

    [Fact]
    public void BallsFallInsideTheScreenAndRedAndGreenOnesFrom15Seconds() {
        // The ground moved away keeps the run going.
        Play("tap Play", "move Ground 100 0", "wait 0.48");
        // After 0.48 seconds no ball has spawned yet.
        Assert.Empty(Balls("ball"));
        // The total is now 14.98 seconds, just under the 15 seconds at which red and green balls
        // start.
        Play("wait 14.5");
        Assert.NotEmpty(Balls("ball"));
        Assert.Empty(Balls("redBall"));
        Assert.Empty(Balls("greenBall"));
        // At 15.08 seconds exactly one red and one green ball have appeared.
        Play("wait 0.1");
        Assert.Single(Balls("redBall"));
        Assert.Single(Balls("greenBall"));
        Assert.All(Engine.Active.Where(o => o.name.EndsWith("(Clone)")), b => Assert.InRange(b.transform.position.x, -2.75f, 2.75f));
    }

    [Fact]
    public void GravityStepsUpWithPlayTime() {
        Play("tap Play", "wait 0.02");
        GameController controller = Spawner();
        // Setting the time field directly skips the wait; the following short wait lets the
        // controller apply the gravity for that time.
        controller.time = 100;
        Play("wait 0.02");
        Assert.Equal(new[] { 2.5f, 2.5f, 5f }, new[] { controller.ball, controller.redBall, controller.greenBall }.Select(b => b.GetComponent<Rigidbody2D>().gravityScale));
        controller.time = 240;
        Play("wait 0.02");
        Assert.Equal(new[] { 5f, 5f, 6f }, new[] { controller.ball, controller.redBall, controller.greenBall }.Select(b => b.GetComponent<Rigidbody2D>().gravityScale));
    }

    [Fact]
    public void TheBasketCountsCatchesAndARedBallAddsFiveDrops() {
        Play("tap Play", "wait 0.52");
        GameObject ball = Balls("ball").Single();
        // Placing the basket under the first ball's x and waiting 1.44 seconds lets that ball land
        // in it.
        Play("move Basket " + At(ball), "wait 1.44");
        Assert.Equal("  Caught:1", TextOf("ScoreText"));
        Assert.DoesNotContain(ball, Engine.Active);
        CatchOne(Spawner().redBall);
        Assert.Equal("  Caught:2", TextOf("ScoreText"));
        // 15 is the run's starting ten drops plus the five that the red ball adds.
        Assert.Equal(15, Drop.drop);
        Engine.Find("Basket").SetActive(false);
        // The best score of 2 is read only after the basket has been deactivated.
        Assert.Equal(2, PlayerPrefs.GetInt("HighScore"));
    }

    [Fact]
    public void ACaughtGreenBallIsASavedToken() {
        Play("tap Play", "wait 0.02");
        CatchOne(Spawner().greenBall);
        Assert.Equal(1, PlayerPrefs.GetInt("greenBallCoutKey"));
    }

    [Fact]
    public void TenMissedBallsStopTheGameWithThePopup() {
        PlayerPrefs.SetInt("HighScore", 5);
        PlayerPrefs.SetInt("greenBallCoutKey", 2);
        MissTenBalls();
        Assert.Equal(0, Drop.drop);
        // A time scale of 0 freezes the game, which is why the remaining balls stay above y = -6.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(new[] { "Caught:0", "Best:5", "Green balls:2", "Game Over" }, new[] { "C", "H", "L", "Logo" }.Select(TextOf));
        Assert.NotNull(Engine.Find("Replay"));
        Assert.Null(Engine.Find("Basket"));
        Assert.Null(Engine.Find("Pause"));
        Assert.All(Balls("ball"), b => Assert.True(b.transform.position.y > -6));
        // Zero catches do not beat the stored best of 5, so it is left as it was.
        Assert.Equal(5, PlayerPrefs.GetInt("HighScore"));
    }

    [Fact]
    public void ReplaySpendsATokenAndTheRunGoesOnWithTenDrops() {
        PlayerPrefs.SetInt("greenBallCoutKey", 1);
        MissTenBalls();
        Play("tap Replay");
        // The single token is used up: 1 becomes 0.
        Assert.Equal(0, PlayerPrefs.GetInt("greenBallCoutKey"));
        Assert.Equal(10, Drop.drop);
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Engine.Find("Popup"));
        Assert.Equal("", TextOf("Logo"));
        Assert.NotNull(Engine.Find("Pause"));
        // The spent token stays spent when the next green ball is caught.
        CatchOne(Spawner().greenBall);
        // 0 plus one caught green ball gives 1, so the spent token is not restored.
        Assert.Equal(1, PlayerPrefs.GetInt("greenBallCoutKey"));
    }

    [Fact]
    public void ReplayWithNoTokenGoesBackToTheGuiScene() {
        MissTenBalls();
        Play("tap Replay");
        Assert.NotNull(Engine.Find("Play"));
    }

    [Fact]
    public void ShareOnThePopupSharesAScreenshot() {
        MissTenBalls();
        Play("tap Share");
        Assert.NotEmpty(Directory.GetFiles(Application.persistentDataPath, "*.png"));
        // Once by the touch path and once by the mouse path.
        Assert.Equal(2, Regex.Matches(output.ToString(), "startActivity: android.content.Intent.*setType\\(image/png\\)").Count);
        Assert.True(Engine.Find("Share").GetComponent<GUITexture>().enabled);
    }

    [Fact]
    public void ANameNotOnTheScreenOrAnUnknownCommandPrintsOneLine() {
        Play("tap Replay", "jump");
        // Both commands still run; each prints its own line ending in a newline, and nothing else
        // is printed.
        Assert.Equal("No Replay on the screen.\nUnknown command: jump\n", output.ToString());
    }
}
