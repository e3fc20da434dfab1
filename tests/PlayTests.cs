/*
 * Drives whole play sessions through Game: each test calls Game.start, which clears the singletons
 * and captures console output, then sends text commands and checks scene objects, singleton state
 * and the printed "sound:", "android:" and "scene:" lines. Most tests reach Main with Game.toMain
 * and open the bag with Game.shake before tapping pieces, so the order start, toMain, shake, tap
 * matters. Game.run returns only what was printed since its previous call, so each said array
 * covers just the commands of that call.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each thing the player does, through the start's scenes and commands.
/// </summary>
public class PlayTests
{
    [Fact]
    public void settingsOpenCloseAndSetTheMusicVolume()
    {
        // The default level is 5, and the music volume begins at 0.4 before the slider is moved.
        Game.start();
        Assert.Equal(0.4f, SoundManager.Instance.VolumBg);
        // As the first run after Game.start, said also holds whatever the Menu scene printed while
        // starting, not only what the click printed.
        string[] said = Game.run("click btnSetting");
        Assert.True(Game.active("setting"));
        Assert.Contains("sound: Button", said);
        Assert.Contains("android: YuanSheng", said);
        Assert.Contains("android: ChaPing", said);
        // Closing afterwards checks that the new volume of 0.7 is kept once the panel is hidden.
        Game.run("scroll musicVolume 0.7", "click Close");
        Assert.False(Game.active("setting"));
        Assert.Equal(0.7f, SoundManager.Instance.VolumBg);
    }

    [Fact]
    public void menuButtonsCallThePhone()
    {
        Game.start();
        // This is the first run, so "sound: BG" and "android: KaiPing" may come from the Menu
        // start rather than from these three clicks; the test accepts either.
        string[] said = Game.run("click quit", "click moreGame", "click kefu");
        Assert.Contains("sound: BG", said);
        Assert.Contains("android: KaiPing", said);
        Assert.Contains("android: ExitGame", said);
        Assert.Contains("android: MoreGame", said);
        Assert.Contains("android: KeFu", said);
    }

    [Fact]
    public void startBringsTheLevelsBox()
    {
        Game.start();
        // The timing brackets the box: it is absent at 0.9 s, sliding with x between -4.3 and -2.4
        // at 1.5 s, and at rest at 2.5 s.
        Game.run("click start", "wait 0.9");
        Assert.Null(Game.find("boxChick(Clone)"));
        Game.run("wait 0.6");
        Vector3 sliding = Game.find("boxChick(Clone)").transform.position;
        Assert.InRange(sliding.x, -4.3f, -2.4f);
        string[] said = Game.run("wait 1");
        Assert.Equal(new Vector3(-4.369f, -0.11f, -1.822f), Game.find("boxChick(Clone)").transform.position);
        Assert.Contains("sound: selectBox", said);
        Assert.True(Game.active("menuPanel/Image"));
    }

    [Fact]
    public void holdingCutsTheBoxWhichDropsTheBag()
    {
        Game.start();
        // After 2.5 s the box is in place; 60 of the hold frames show the knife near z -2.2, and
        // 70 more, 130 in all as in Game.toMain, end the cut.
        Game.run("click start", "wait 2.5", "hold 60");
        Transform knife = Game.find("knife").transform;
        Assert.True(knife.gameObject.activeInHierarchy);
        Assert.InRange(knife.position.z, -2.21f, -2.19f);
        Game.run("hold 70");
        Assert.False(knife.gameObject.activeInHierarchy);
        // The knife is back at z -2.0, compared to 4 decimals, and is hidden.
        Assert.Equal(-2.0f, knife.position.z, 4);
        Assert.True(Game.find("boxChick(Clone)").GetComponent<Animator>().enabled);
        Assert.False(Game.active("menuPanel/Image"));
        // The bag drops 1 s after the cut and Main loads 2 s after that, 3.5 s in all, which
        // matches the last wait in Game.toMain.
        Assert.Contains("sound: drops", Game.run("wait 1"));
        Assert.NotNull(Game.find("daiziPrefab(Clone)"));
        Assert.Contains("scene: Main", Game.run("wait 2"));
        Assert.Equal("Main", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void levelShowsItsFigureBoardAndBag()
    {
        Game.start();
        Game.toMain();
        Assert.True(Game.active("xiaoji"));
        Assert.True(Game.active("sixMap"));
        Assert.False(Game.active("otherMap"));
        Assert.True(Game.active("Bag"));
        Assert.True(Game.active("bagTip"));
        Assert.False(Game.active("tipsImage"));
        // Before the bag is shaken open, the camera is off and raycasting is disabled, so pieces
        // cannot yet be tapped.
        Assert.False(Game.find("Main Camera").GetComponent<Camera>().enabled);
        Assert.False(GameManager.Instance.isCanSetRay);
        Assert.Equal("xiaoji_1", Game.find("tipBg").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void shakingOpensTheBag()
    {
        Game.start();
        Game.toMain();
        Assert.Contains("sound: drops", Game.shake());
        Assert.False(Game.active("Bag"));
        Assert.False(Game.active("bagTip"));
        Assert.True(Game.find("Main Camera").GetComponent<Camera>().enabled);
        Assert.True(GameManager.Instance.isCanSetRay);
        Assert.True(Game.active("TimeTips"));
        Assert.True(Game.active("tipsImage"));
        // The count of allowed mistakes starts at 8.
        Assert.Equal(8, PlayerPrefs.GetInt("Count"));
    }

    [Fact]
    public void tappingTheCurrentPiecePlacesIt()
    {
        Game.start();
        Game.toMain();
        Game.shake();
        // A correct tap plays down0, moves Index from 0 to 1 and switches the hint to the next
        // tag.
        Assert.Contains("sound: down0", Game.run("tap xiaoji_1"));
        Assert.Equal(1, GameManager.Instance.Index);
        Assert.Equal("xiaoji_2", Game.find("tipBg").GetComponent<Image>().sprite.name);
        Assert.Contains("sound: down", Game.run("wait 2"));
        Assert.Equal(Game.find("xiaoji_1Target").transform.position, Game.find("xiaoji_1").transform.position);
        // A placed piece takes no more taps.
        Assert.DoesNotContain("sound: downLose", Game.run("tap xiaoji_1"));
        // Tapping a placed piece leaves the count at 8, so only a wrong tap on the board costs a
        // count.
        Assert.Equal(8, PlayerPrefs.GetInt("Count"));
        // 2.5 s later only the next piece is shown, using the highlight material; the piece after
        // it stays hidden.
        Game.run("wait 2.5");
        MeshRenderer current = Game.find("xiaoji_2").GetComponent<MeshRenderer>();
        Assert.True(current.enabled);
        Assert.Equal("highlight", current.material.name);
        Assert.False(Game.find("xiaoji_3").GetComponent<MeshRenderer>().enabled);
    }

    [Fact]
    public void wrongPieceWobblesAndCostsOneCount()
    {
        Game.start();
        Game.toMain();
        Game.shake();
        Assert.Contains("sound: downLose", Game.run("tap xiaoji_3"));
        // One wrong tap takes the count from 8 to 7.
        Assert.Equal(7, PlayerPrefs.GetInt("Count"));
        Game.run("wait 0.5");
        Transform piece = Game.find("xiaoji_3").transform;
        Assert.NotEqual(0f, piece.eulerAngles.x);
        // Taps during the wobble are not counted.
        Assert.DoesNotContain("sound: downLose", Game.run("tap xiaoji_4"));
        Assert.Equal(7, PlayerPrefs.GetInt("Count"));
        // After the wobble of about 3 s, rotation is back to zero, taps are accepted again and
        // Index has not moved from 0.
        Game.run("wait 3");
        Assert.True(GameManager.Instance.isCanloseRotate);
        Assert.Equal(Vector3.zero, piece.eulerAngles);
        Assert.Equal(0, GameManager.Instance.Index);
    }

    [Fact]
    public void lastPieceFinishesTheLevel()
    {
        // Level 12 is the last of the thirteen levels checked in RuleTests; placeAll taps each of
        // its Scenes.counts[12] tags in order.
        Game.start(12);
        Game.toMain();
        Game.shake();
        Game.placeAll(12);
        // 1 s after the last piece, the game is over, the timer has stopped, the joystick is shown
        // and the settings button is hidden.
        Game.run("wait 1");
        Assert.True(GameManager.Instance.isGameOver);
        Assert.False(mainUi.Instance.IsJiShi);
        Assert.True(Game.active("joystick"));
        Assert.False(Game.active("btnSetting"));
        // Within the next 5 s the figure has moved onto thirteenTarget as its child and an effect
        // has spawned, but the win panel is not yet up.
        Assert.Contains("sound: win", Game.run("wait 5"));
        Transform figure = Game.find("overWugui").transform;
        Assert.Equal(Game.find("thirteenTarget").transform, figure.parent);
        Assert.Equal(figure.parent.position, figure.position);
        Assert.NotNull(Game.find("effect(Clone)"));
        Assert.False(Game.active("GameWin"));
        // 2 s more brings the win panel, so the panel appears about 8 s after the last tap, the
        // wait that Game.win uses.
        string[] said = Game.run("wait 2");
        Assert.True(Game.active("overTip"));
        Assert.True(Game.active("GameWin"));
        Assert.Contains("android: ChaPing", said);
    }

    [Fact]
    public void winPanelCloses()
    {
        // Game.win runs start, toMain, shake, placeAll and wait 8, which leaves the win panel
        // open.
        Game.win(12);
        Assert.Contains("sound: Button", Game.run("click GameWin/Image/close"));
        Assert.False(Game.active("GameWin"));
    }

    [Fact]
    public void countdownRunsOutAndIsRefilled()
    {
        Game.start();
        Game.toMain();
        Text time = Game.find("timeText").GetComponent<Text>();
        Game.run("wait 1");
        // At zero the display reads "00:0", not "00:00", so the assertion matches that exact text.
        Assert.Equal("00:30", time.text);
        Game.run("wait 30");
        Assert.Equal("00:0", time.text);
        Assert.True(Game.active("TimeExhaustion"));
        Assert.Contains("android: TimeVideo", Game.run("click addTime"));
        Assert.False(Game.active("TimeExhaustion"));
        // Adding time shows the loading panel for about 2 s before the timer returns.
        Assert.True(Game.active("JiaZaibg"));
        Game.run("wait 2");
        Assert.False(Game.active("JiaZaibg"));
        Assert.True(Game.active("time"));
        // Depending on where the frame falls after the reload, either 30 or 29 seconds remain.
        Assert.Contains(time.text, new[] { "00:30", "00:29" });
    }

    [Fact]
    public void joystickTurnsTheCameraAndTouchTurnsTheBoard()
    {
        Game.start(12);
        Game.toMain();
        Game.shake();
        Game.placeAll(12);
        Game.run("wait 1", "drag 0 300 60");
        // After the win, one drag both pitches the camera to 80 degrees and turns otherMap.
        Assert.Equal(80f, Game.find("Main Camera").transform.eulerAngles.x, 1);
        Assert.NotEqual(Vector3.zero, Game.find("otherMap").transform.eulerAngles);
        // A camera that starts looking slightly up keeps its pitch.
        GameObject look = new GameObject("look");
        look.transform.rotation = Quaternion.Euler(new Vector3(-5, 0, 0));
        look.AddComponent<MouseLook>().rightController = Game.find("joystick").GetComponent<TouchManager>();
        Game.run("wait 0.1");
        // -5 degrees is read back as 355 because eulerAngles reports angles from 0 to 360.
        Assert.Equal(355f, look.transform.eulerAngles.x, 1);
    }
}
