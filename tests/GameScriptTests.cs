/*
 * xUnit tests that check what each game script does by building its objects by hand, playing
 * frames with Engine.Frame and delivering collisions and triggers with SendMessage.
 * Time.timeScale, Input, PlayerPrefs and the scene's object list are static, so the constructor
 * resets them before each test. Every test then reads three things: the state of objects, the
 * console lines captured in log, and the count in raised, which grows each time an event made by
 * Counting is invoked.
 */
using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>What each script of src/ does, and the branches it rests on. The engine's stand-in
/// plays the frames; collisions are delivered with SendMessage.</summary>
public class GameScriptTests
{
    /// <summary>
    /// Console output is redirected here, so log holds every line that scripts and stubs print
    /// during one test, and tests compare it exactly.
    /// </summary>
    readonly StringWriter log = new StringWriter();
    int raised;

    public GameScriptTests()
    {
        // Loading clears the scene's object list, so no object left by an earlier test still
        // receives frames.
        SceneManager.LoadScene("Main");
        Time.timeScale = 1;
        // Input is static and stays set between tests; a held mouse left over from an earlier test
        // would steer balloons and bubbles here.
        Input.mouseHeld = false;
        Input.touches = [];
        // The high score lives in PlayerPrefs, which stay in memory for the whole run, so an
        // earlier test's score would otherwise be read back.
        PlayerPrefs.DeleteAll();
        Console.SetOut(log);
    }

    /// <summary>
    /// The GameObject constructor puts the object into the scene, so the component returned here
    /// takes part in the next Engine.Frame.
    /// </summary>
    static T Add<T>(string name, string tag = "Untagged") where T : Component, new() =>
        new GameObject(name) { tag = tag }.AddComponent<T>();

    static GameManager Canvas()
    {
        var game = Add<GameManager>("Canvas");
        game.scoreText = Add<TextMeshProUGUI>("Score");
        game.highScoreText = Add<TextMeshProUGUI>("High Score");
        game.collectedCoinsText = Add<TextMeshProUGUI>("Coins");
        return game;
    }

    /// <summary>
    /// This is an instance method because its listener adds to this test's raised counter; each
    /// invocation of the returned event adds one.
    /// </summary>
    UnityEvent Counting()
    {
        var unityEvent = new UnityEvent();
        unityEvent.AddListener(() => raised++);
        return unityEvent;
    }

    /// <summary>
    /// The three texts are compared as one tuple, so a failure shows all three values together.
    /// </summary>
    static void AssertTexts(GameManager game, string score, string highScore, string coins) =>
        Assert.Equal((score, highScore, coins), (game.scoreText.text, game.highScoreText.text, game.collectedCoinsText.text));

    [Fact]
    public void ObjectsTurnActiveOneAfterAnother()
    {
        var first = new GameObject("first");
        var last = new GameObject("last");
        first.SetActive(false);
        last.SetActive(false);
        Add<ActivateObjectAfterDelay>("activator").gameObjectsToActivate = [first, null, last];
        // The first frame only reaches 0.5 s, which is not yet time for the first object to become
        // active.
        Engine.Frame(0.5f);
        Assert.False(first.activeSelf);
        Engine.Frame(1f);
        Assert.True(first.activeSelf);
        // At 2.5 s the null entry has taken its turn and nothing changed, so the last object turns
        // on only by 3.5 s.
        Engine.Frame(1f); // the null entry's slot
        Assert.False(last.activeSelf);
        Engine.Frame(1f);
        Assert.True(last.activeSelf);
    }

    [Fact]
    public void MuteAndUnmuteAllSound()
    {
        var source = Add<AudioSource>("music");
        var audio = Add<AudioManagerScript>("audio");
        audio.MuteAllAudio();
        // Muting sets both the global listener volume and each AudioSource's volume to 0, and
        // unmuting sets both back to 1.
        Assert.Equal((0f, 0f), (AudioListener.volume, source.volume));
        audio.UnmuteAllAudio();
        Assert.Equal((1f, 1f), (AudioListener.volume, source.volume));
    }

    [Fact]
    public void BackgroundsScrollDown()
    {
        var scroller = Add<BackgroundScrollerWithArray>("scroller");
        scroller.backgrounds = [new GameObject("sky"), new GameObject("hills")];
        scroller.scrollSpeed = 2;
        Engine.Frame(0.5f);
        // At 2 units a second over 0.5 s, each background moves down by 1.
        Assert.All(scroller.backgrounds, background => Assert.Equal(-1f, background.transform.position.y));
    }

    [Fact]
    public void MouseSteersTheBalloonAgainstGravity()
    {
        var balloon = Add<BalloonController>("balloon");
        balloon.maxAllowedForce = 6;
        Input.mouseHeld = true;
        // The mouse is 300 pixels right of the centre and 300 below it, a diagonal offset.
        Input.mousePosition = new Vector3(Screen.width / 2 + 300, Screen.height / 2 - 300, 0);
        Engine.Frame(0.1f);
        // (0.71, -0.71) x 10: x clamped to 6, y raised to 0, then gravity -5
        Assert.Equal("(0.60, -0.50, 0.00)", balloon.transform.position.ToString());
    }

    [Fact]
    public void OnlyAMovingTouchOverridesTheMouse()
    {
        var balloon = Add<BalloonController>("balloon");
        Input.mouseHeld = true;
        Input.mousePosition = new Vector3(Screen.width, Screen.height / 2, 0);
        Input.touches = [new Touch { phase = TouchPhase.Stationary, deltaPosition = new Vector2(0, 50) }];
        Engine.Frame(0.1f);
        // The stationary touch is ignored, so the mouse at the right edge moves x by 1 in 0.1 s
        // while gravity lowers y by 0.5.
        Assert.Equal("(1.00, -0.50, 0.00)", balloon.transform.position.ToString());
        Input.touches[0].phase = TouchPhase.Moved;
        Engine.Frame(0.1f);
        // The moving touch replaces the mouse: x stays at 1 and y rises by 0.5 in this frame, back
        // to 0.
        Assert.Equal("(1.00, 0.00, 0.00)", balloon.transform.position.ToString());
    }

    [Fact]
    public void BalloonBouncesOffAnotherTowardTheMiddleAndUp()
    {
        var balloon = Add<BalloonController>("balloon");
        balloon.swipeSound = new AudioClip { name = "swipe" };
        balloon.transform.position = new Vector3(1, 0, 0);
        // One frame first runs Start and lets gravity lower the balloon to (1, -0.5) before the
        // hit.
        Engine.Frame(0.1f);
        balloon.gameObject.SendMessage("OnCollisionEnter", new Collision(new GameObject("other") { tag = "Balloon" }));
        // The swipe sound plays at the balloon's position before the bounce.
        Assert.Equal("PlayClipAtPoint(swipe, (1.00, -0.50, 0.00))\n", log.ToString());
        // After the bounce the balloon has moved left, toward x 0, and up from -0.5.
        Assert.True(balloon.transform.position.x < 1 && balloon.transform.position.y > -0.5f);
    }

    [Fact]
    public void StickPopsTheBalloon()
    {
        Canvas();
        var balloon = Add<BalloonController>("balloon");
        balloon.onBalloonPop = Counting();
        // A Stick-tagged hit invokes onBalloonPop once, and the log shows the collision and then a
        // scene reload.
        balloon.gameObject.SendMessage("OnCollisionEnter", new Collision(new GameObject("stick") { tag = "Stick" }));
        Assert.Equal(1, raised);
        Assert.Equal("Collided with object tagged as 'Stick'\nScene reloaded successfully.\n", log.ToString());
    }

    [Fact]
    public void DestroyerMovesAndDestroysABalloon()
    {
        var camera = Add<Camera>("camera", "MainCamera");
        camera.transform.position = new Vector3(0, 1, -10);
        Canvas();
        var destroyer = Add<BalloonDestroyer>("destroyer");
        destroyer.moveDirection = new Vector3(3, 0, 0);
        destroyer.destroySound = new AudioClip { name = "pop" };
        destroyer.onBalloonDestroy = Counting();
        Engine.Frame(0.5f);
        destroyer.gameObject.SendMessage("OnCollisionEnter", new Collision(new GameObject("balloon") { tag = "Balloon" }));
        // The hit balloon is gone from the scene's list, so Find no longer returns it.
        Assert.Null(GameObject.Find("balloon"));
        Assert.Equal(1, raised);
        // One destroyed balloon takes the camera's orthographic size from 5 to 5.4 and lowers it
        // from y 1 to 0.8.
        Assert.Equal((5.4f, "(0.00, 0.80, -10.00)"), (camera.orthographicSize, camera.transform.position.ToString()));
        Assert.Equal("PlayClipAtPoint(pop, (1.00, 0.00, 0.00))\nScene reloaded successfully.\n", log.ToString());
    }

    [Fact]
    public void DestroyerWarnsWithoutCanvasThenUnloadsTheSceneWhenTheCameraIsLow()
    {
        // No Canvas exists in this test, and the camera starts at y 0.8.
        Add<Camera>("camera", "MainCamera").transform.position = new Vector3(0, 0.8f, 0);
        var destroyer = Add<BalloonDestroyer>("destroyer");
        var hit = new Collision(new GameObject("balloon") { tag = "Balloon" });
        destroyer.gameObject.SendMessage("OnCollisionEnter", hit);
        // On the first hit the destroyer only warns about the missing Canvas.
        Assert.Equal("Warning: Canvas GameObject not found in the scene.\n", log.ToString());
        destroyer.gameObject.SendMessage("OnCollisionEnter", hit);
        // The second hit unloads the scene, which clears the object list, so even the destroyer is
        // no longer found.
        Assert.Null(GameObject.Find("destroyer"));
        Assert.EndsWith("less than 0.5, unloading scene.\n", log.ToString());
    }

    [Fact]
    public void BlurGoesThroughAReleasedTemporaryOrStraightToTheTarget()
    {
        var camera = Add<Camera>("camera", "MainCamera");
        camera.gameObject.AddComponent<BlurExceptCanvas>().blurMaterial = new Material { name = "blur" };
        // Two frames are played so that the second can show whether the first frame's temporary
        // texture was handed back.
        Engine.Frame(0.1f);
        Engine.Frame(0.1f);
        // the second frame gets the first one's temporary back only if it was released
        var throughTemporary = "Graphics.Blit(source, temporary 1, blur)\nGraphics.Blit(temporary 1, destination, )\n";
        Assert.Equal(throughTemporary + throughTemporary, log.ToString());
        camera.targetTexture = new RenderTexture(64, 64);
        Engine.Frame(0.1f);
        // With a target texture set, the blur goes in one Blit from source to destination, with no
        // temporary.
        Assert.EndsWith(throughTemporary + "Graphics.Blit(source, destination, blur)\n", log.ToString());
    }

    [Fact]
    public void BubbleDriftsUpAndIsPushedButNeverDown()
    {
        var calm = Add<BubbleController2D>("calm");
        // Eight bubbles are hit so that every one of them can be checked for a push up and
        // sideways.
        var hit = new[] { 1, 2, 3, 4, 5, 6, 7, 8 }.Select(i => Add<BubbleController2D>("hit " + i)).ToList();
        Engine.Frame(0.1f);
        // halfway from 0 to 1 up, times gravityScale and dragAmount per second
        Assert.Equal(0.5f * MathF.Pow(0.98f * 0.95f, 0.1f) * 0.1f, calm.transform.position.y, 5);
        var cloud = new Collision2D(new GameObject("cloud") { tag = "Cloud" });
        hit.ForEach(bubble => bubble.gameObject.SendMessage("OnCollisionEnter2D", cloud));
        Engine.Frame(0.1f);
        Assert.All(hit, bubble => Assert.True(bubble.transform.position.y > calm.transform.position.y));
        Assert.All(hit, bubble => Assert.NotEqual(0, bubble.transform.position.x));
        Input.mouseHeld = true;
        // Two frames with the mouse held are played before the calm bubble is expected to have
        // moved sideways.
        Engine.Frame(0.1f);
        Engine.Frame(0.1f);
        Assert.NotEqual(0, calm.transform.position.x);
    }

    [Fact]
    public void PlayerPicksUpACoin()
    {
        var game = Canvas();
        var coinManager = Add<CoinManager>("coin manager");
        coinManager.gameManager = game;
        coinManager.golpopaudioevent = Counting();
        var coin = Add<Coin>("coin");
        coin.coinManager = coinManager;
        // A collider tagged Balloon does not collect the coin, so it stays in the scene.
        coin.gameObject.SendMessage("OnTriggerEnter", Add<Collider>("balloon", "Balloon"));
        Assert.NotNull(GameObject.Find("coin"));
        coin.gameObject.SendMessage("OnTriggerEnter", Add<Collider>("player", "Player"));
        Assert.Null(GameObject.Find("coin"));
        Assert.Equal(1, raised);
        // One pickup by the player adds 10 to the score and 1 to the coins, and raises the coin
        // event once.
        Assert.Equal(("10", "1"), (game.scoreText.text, game.collectedCoinsText.text));
    }

    [Fact]
    public void ScoreGrowsWithTimeAndCoinsAndTheHighScoreOutlivesAReload()
    {
        var game = Canvas();
        game.scoreIncrementRate = 2;
        Engine.Frame(1f);
        Engine.Frame(1f);
        game.CollectCoin();
        game.CollectCoin();
        // At 2 points a second for 2 s the score is 4, and two coins add 20, so it is 24; the high
        // score follows it.
        AssertTexts(game, "24", "24", "2");
        Time.timeScale = 0;
        Engine.Frame(1f);
        // With timeScale 0 the frame's deltaTime is 0, so the score does not grow.
        AssertTexts(game, "24", "24", "2");
        game.ResetScore();
        // ResetScore sets score and coins to 0 but leaves the high score at 24.
        AssertTexts(game, "0", "24", "0");
        Add<SceneManagerScript>("scene manager").ReloadScene();
        game = Canvas();
        // A zero-length frame runs the new canvas's Start without adding time, and the high score
        // of 24 is read back from PlayerPrefs.
        Engine.Frame(0f);
        AssertTexts(game, "0", "24", "0");
    }

    [Fact]
    public void ObjectFallsAtItsSpeed()
    {
        var mover = Add<MoveDown>("rock");
        mover.speed = 3;
        Engine.Frame(0.5f);
        // 3 units a second over 0.5 s is 1.5 units down.
        Assert.Equal(-1.5f, mover.transform.position.y);
    }

    [Fact]
    public void SwingsTurnOneAngleOnly()
    {
        var x = Add<PingPongRotateX>("x");
        var z = Add<PingPongRotateZ>("z");
        x.endAngle = z.endAngle = 50;
        x.transform.localEulerAngles = z.transform.localEulerAngles = new Vector3(5, 10, 20);
        Engine.Frame(0.1f);
        var angle = MathF.Sin(Time.time * 10) * 40; // (50 - -30) / 2
        // Each swing changes only its own axis: the x swing keeps y 10 and z 20, and the z swing
        // keeps x 5 and y 10.
        Assert.Equal(new Vector3(angle, 10, 20).ToString(), x.transform.localEulerAngles.ToString());
        Assert.Equal(new Vector3(5, 10, angle).ToString(), z.transform.localEulerAngles.ToString());
    }

    [Fact]
    public void SceneControl()
    {
        Application.quitting += () => raised++;
        var scenes = Add<SceneManagerScript>("scene manager");
        scenes.PauseScene();
        scenes.LoadScene("Level 2");
        // Loading a scene after a pause sets timeScale back to 1.
        Assert.Equal(1, Time.timeScale);
        Assert.Null(GameObject.Find("scene manager"));
        new GameObject("ball");
        scenes.PauseScene();
        scenes.ReloadScene();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("Level 2", SceneManager.GetActiveScene().name);
        // Reloading keeps the active scene's name, Level 2, but removes objects made since, such
        // as the ball.
        Assert.Null(GameObject.Find("ball"));
        scenes.PauseScene();
        Assert.Equal(0, Time.timeScale);
        scenes.ResumeScene();
        Assert.Equal(1, Time.timeScale);
        scenes.ExitGame();
        // ExitGame calls Application.Quit, which raises the quitting event once.
        Assert.Equal(1, raised);
        Assert.Equal("Scene paused.\nScene Level 2 loaded successfully.\nScene paused.\nScene reloaded successfully.\nScene paused.\nScene resumed.\n",
            log.ToString());
    }

    [Fact]
    public void TriggerCallsItsListeners()
    {
        var trigger = Add<TriggerFunctionWithUnityEvent>("trigger");
        trigger.onTriggered = Counting();
        trigger.Trigger();
        // A single call to Trigger invokes onTriggered once.
        Assert.Equal(1, raised);
    }
}
