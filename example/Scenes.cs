/*
 * Registers the builders for the GUI and Main scenes; each runs only when Engine.LoadScene names
 * it, creating that scene's objects and wiring the game's scripts to one another. Box makes every
 * object from a centre and a size, with an optional parent that only decides whether it is active.
 * Button and Label build on Box, and Ball makes prefabs for the spawner to copy.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's scene files, written as code: each scene's objects, with the game's scripts and
/// the fields they read. Buttons have a collider and stand nearer the camera than the balls.
/// </summary>
public static class Scenes {

    public static void Add() {
        Engine.AddScene("GUI", BuildGui);
        Engine.AddScene("Main", BuildMain);
    }

    static void BuildGui() {
        AddCamera();
        // Arguments are centre x and y, then width and height, so Play covers x -1 to 1 and y 0.5
        // to 1.5.
        GameObject play = Button("Play", 0, 1, 2, 1);
        play.AddComponent<playtap>();
        // Children keep world positions of their own, so Close at y 3.5 stays inside the popup's
        // span of 1.4 to 4.0; hiding the popup hides all three.
        GameObject storePopup = Box("StorePopup", 0, 2.7f, 5, 2.6f);
        Button("ShareSt", 0, 2.7f, 2, 0.6f, storePopup);
        Button("WatchVid", 0, 1.9f, 2, 0.6f, storePopup);
        closeGuiStor close = Button("Close", 0, 3.5f, 1, 0.6f, storePopup).AddComponent<closeGuiStor>();
        close.storePop = storePopup;
        close.playBut = play;
        Store store = Button("Store", 0, -1, 2, 1).AddComponent<Store>();
        store.storePopup = storePopup;
        store.playButton = play;
        // The share handler stays active, as its coroutine must outlive the popup.
        StoreShare storeShare = Box("StoreShare", 0, 0, 0, 0).AddComponent<StoreShare>();
        storeShare.storePop = storePopup;
        // ShareScreen is not a child of the popup, so hiding the popup leaves it as it is.
        storeShare.shareScreen = Box("ShareScreen", 0, 0, 6, 10);
    }

    static void BuildMain() {
        AddCamera();
        // The spawner sits at y 6, just above the top of the view, which ends at 5 with the camera
        // at 0 and orthographicSize 5.
        GameController controller = Box("Spawner", 0, 6, 1, 1).AddComponent<GameController>();
        controller.ball = Ball("ball");
        controller.redBall = Ball("redBall");
        controller.greenBall = Ball("greenBall");
        GameObject basket = Box("Basket", 0, -4, 1.5f, 0.5f);
        basket.AddComponent<Collider2D>();
        Score score = basket.AddComponent<Score>();
        score.ballValue = 1;
        basket.AddComponent<GreenBallCount>();
        basket.AddComponent<OutScreenDestroyer>();
        // Ground spans y -7 to -6, below the view's bottom edge at -5, and its width of 6 matches
        // the view's: half width 5 × 480 / 800 = 3.
        GameObject ground = Box("Ground", 0, -6.5f, 6, 1);
        ground.AddComponent<Collider2D>();
        ground.AddComponent<OutScreenDestroyer>();
        Drop drop = ground.AddComponent<Drop>();
        drop.basket = basket;
        score.scoreText = Label("ScoreText", -1.5f, 4.5f);
        controller.logoText = drop.gameLogo = Label("Logo", 0, 3);
        drop.c = Label("C", 0, 2);
        drop.h = Label("H", 0, 1.5f);
        drop.l = Label("L", 0, 1);
        // Pause is made with Box, so it has no collider and a tap never picks it.
        drop.pauseBut = Box("Pause", 2.5f, 4.5f, 0.6f, 0.6f);
        drop.popup = Box("Popup", 0, -1, 4, 3);
        // Replay and Share are children of Popup, so when Drop.Start hides the popup, it hides
        // them too.
        GameObject replay = Button("Replay", 0, -0.5f, 2, 0.8f, drop.popup);
        ReplayOnGreenBall replayOnGreenBall = replay.AddComponent<ReplayOnGreenBall>();
        replayOnGreenBall.basket = drop.basket;
        replayOnGreenBall.pauseBut = drop.pauseBut;
        replayOnGreenBall.popup = drop.popup;
        replayOnGreenBall.c = drop.c;
        replayOnGreenBall.h = drop.h;
        replayOnGreenBall.l = drop.l;
        replayOnGreenBall.gameLogo = drop.gameLogo;
        GameObject share = Button("Share", 0, -1.7f, 2, 0.8f, drop.popup);
        share.AddComponent<GUITexture>();
        share.AddComponent<Share>();
        Box("GameHandler", 0, 0, 0, 0).AddComponent<GameHandler>().replayByPower = replay;
    }

    static void AddCamera() {
        GameObject camera = Box("Main Camera", 0, 0, 1, 1);
        camera.tag = "MainCamera";
        // This compiles only because position is a field; at z -10 the camera stays behind buttons
        // at -1 and other objects at 0.
        camera.transform.position.z = -10;
        camera.AddComponent<Camera>().orthographicSize = 5;
    }

    static GameObject Box(string name, float x, float y, float width, float height, GameObject parent = null) {
        GameObject box = new GameObject(name);
        box.transform.position = new Vector3(x, y, 0);
        box.transform.localScale = new Vector3(width, height, 1);
        box.transform.parent = parent == null ? null : parent.transform;
        return box;
    }

    static GameObject Button(string name, float x, float y, float width, float height, GameObject parent = null) {
        GameObject button = Box(name, x, y, width, height, parent);
        button.transform.position.z = -1;
        button.AddComponent<Collider2D>();
        return button;
    }

    static Text Label(string name, float x, float y) => Box(name, x, y, 4, 0.5f).AddComponent<Text>();

    /// <summary>
    /// A ball prefab, kept outside the scene; its name is its tag.
    /// </summary>
    static GameObject Ball(string tag) {
        GameObject ball = Engine.Prefab(tag);
        ball.tag = tag;
        ball.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        ball.AddComponent<Renderer>();
        ball.AddComponent<Rigidbody2D>();
        ball.AddComponent<Collider2D>();
        return ball;
    }
}
