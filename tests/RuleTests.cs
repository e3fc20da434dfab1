/*
 * Covers the rules behind play with shorter runs: every level's box, figure, board and tag order;
 * running out of counts; unlocking and wrapping to the next level; returning to Menu while keeping
 * the first singletons; pause; and the joystick, camera and board input maths. Several tests set
 * state directly, such as PlayerPrefs "Count", a private MouseLook field or the pointer through
 * EngineHost, to reach a branch that play alone gets to slowly. Each test begins with Game.start
 * or Game.win, so no state carries over from the one before.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules, branches and error paths that play rests on.
/// </summary>
public class RuleTests
{
    /// <summary>
    /// Levels 0 to 12 are each looked up in the Scenes tables by their index.
    /// </summary>
    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    [InlineData(5)]
    [InlineData(6)]
    [InlineData(7)]
    [InlineData(8)]
    [InlineData(9)]
    [InlineData(10)]
    [InlineData(11)]
    [InlineData(12)]
    public void eachLevelHasItsBoxFigureBoardTagsAndHints(int level)
    {
        Game.start(level);
        // These are the steps of Game.toMain split in two, so the box can be checked after 2.5 s,
        // before the cut.
        Game.run("click start", "wait 2.5");
        Assert.NotNull(Game.find(Scenes.boxes[level] + "(Clone)"));
        Game.run("hold 130", "wait 3.5");
        Assert.True(Game.active(Scenes.figures[level]));
        Assert.True(Game.active(Scenes.boards[level]));
        Image hint = Game.find("tipBg").GetComponent<Image>();
        Assert.Equal(Scenes.tag(level, 0), hint.sprite.name);
        Game.shake();
        Assert.Contains("sound: down0", Game.run("tap " + Scenes.tag(level, 0)));
        Assert.Equal(1, GameManager.Instance.Index);
        Assert.Equal(Scenes.tag(level, 1), hint.sprite.name);
        // Out of order: the third piece before the second.
        Assert.Contains("sound: downLose", Game.run("tap " + Scenes.tag(level, 2)));
        // A wrong tap leaves Index at 1; it does not reset it to 0.
        Assert.Equal(1, GameManager.Instance.Index);
    }

    [Fact]
    public void noCountLeftFreezesTheGameUntilAddCount()
    {
        Game.start();
        Game.toMain();
        Game.shake();
        // With one count left, a single wrong tap (xiaoji_2 while Index is 0) takes it to 0, which
        // opens the Count panel and sets timeScale to 0.
        PlayerPrefs.SetInt("Count", 1);
        Game.run("tap xiaoji_2");
        Assert.Equal(0, PlayerPrefs.GetInt("Count"));
        Assert.True(Game.active("Count"));
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("android: AddCount", Game.run("click addCount"));
        Assert.False(Game.active("Count"));
        // AddCount refills the count to 8 and sets timeScale back to 1.
        Assert.Equal(8, PlayerPrefs.GetInt("Count"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void nextLevelUnlocksAndBuildsTheNextOne()
    {
        Game.win(0);
        // Only the first two levels turn the figure before it moves.
        Assert.Equal(270f, Game.find("overAirPlane").transform.eulerAngles.y, 1);
        mainUi before = mainUi.Instance;
        Assert.Contains("scene: Main", Game.run("click nextLevel"));
        // The 0.1 s wait lets the load that was queued for the end of the frame finish before the
        // new level is checked.
        Game.run("wait 0.1");
        // The unlock key is the level just won plus 2: winning 0 sets "2", and winning 12 sets
        // "14".
        Assert.Equal(1, PlayerPrefs.GetInt("2"));
        Assert.Equal(1, GameManager.Instance.curLevel);
        Assert.False(GameManager.Instance.isGameOver);
        Assert.True(Game.active("xiaomaYuanxiaoma"));
        Assert.True(Game.active("twoMap"));
        // Outside Menu a second singleton takes the place of the first.
        Assert.NotSame(before, mainUi.Instance);
        Assert.NotNull(mainUi.Instance);
        // After the last level comes the first again, and its box.
        Game.win(12);
        Game.run("click nextLevel", "wait 0.1");
        // Next after level 12 wraps curLevel to 0, and Menu's start then brings level 0's box.
        Assert.Equal(0, GameManager.Instance.curLevel);
        Assert.True(Game.active("planeFeiji"));
        Game.run("click return", "click start", "wait 2.5");
        Assert.NotNull(Game.find("boxairPlane(Clone)"));
    }

    [Fact]
    public void homeKeepsTheMenuAndALevelPlaysAgain()
    {
        Game.win(12);
        GameManager manager = GameManager.Instance;
        Assert.Contains("scene: Menu", Game.run("click home"));
        // Going home after level 12 stores 1 under "14", the same rule as "2" after level 0.
        Assert.Equal(1, PlayerPrefs.GetInt("14"));
        Assert.True(Game.active("xxxx"));
        Assert.True(Game.active("btnSetting"));
        // In Menu the scene's second GameManager and MenuCanvas are destroyed.
        Assert.Same(manager, GameManager.Instance);
        Assert.Same(manager.gameObject, Game.find("GameManager"));
        Assert.Same(menuStart.Instance.gameObject, Game.find("MenuCanvas"));
        Game.toMain();
        Game.shake();
        // curLevel is still 12 after going home, so level 12's first tag is the correct first tap.
        Assert.Contains("sound: down0", Game.run("tap wugui_01"));
    }

    [Fact]
    public void pauseResumeAndReturn()
    {
        Game.start();
        Game.toMain();
        // Pausing opens Continue, sets timeScale to 0 and requests an interstitial.
        Assert.Contains("android: ChaPing", Game.run("click pause"));
        Assert.True(Game.active("Continue"));
        Assert.Equal(0, Time.timeScale);
        Game.run("click resume");
        Assert.False(Game.active("Continue"));
        Assert.Equal(1, Time.timeScale);
        // Returning also requests a full-screen video before Menu loads.
        string[] said = Game.run("click return");
        Assert.Contains("scene: Menu", said);
        Assert.Contains("android: FullScreenVideo", said);
        Assert.True(Game.active("xxxx"));
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void lockedAxisKeepsThePitch()
    {
        Game.start();
        Game.toMain();
        mainUi.Instance.showJoystick();
        MouseLook look = Game.find("Main Camera").GetComponent<MouseLook>();
        // If the private field is renamed, GetField returns null and SetValue throws, so this line
        // must follow the field's name.
        var axis = typeof(MouseLook).GetField("axis", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        axis.SetValue(look, Enum.Parse(axis.FieldType, "Y"));
        Game.run("drag 300 300 30");
        Vector3 euler = Game.find("Main Camera").transform.eulerAngles;
        // With the axis set to Y the pitch stays at 0 to 3 decimals while the yaw still changes.
        Assert.Equal(0f, euler.x, 3);
        Assert.NotEqual(0f, euler.y);
    }

    [Fact]
    public void boardTurnsByTheDominantDragAxis()
    {
        Game.start();
        Game.toMain();
        Transform board = Game.find("sixMap").transform;
        // The horizontal part, 30, outweighs the vertical part, -10, so only the yaw turns, to 340
        // (that is -20), and the pitch stays 0; the next drag has the larger vertical part and
        // turns the pitch.
        Game.run("drag 30 -10 6");
        Assert.Equal(340f, board.eulerAngles.y, 2);
        Assert.Equal(0f, board.eulerAngles.x, 2);
        Game.run("drag 10 -30 6");
        Assert.NotEqual(0f, board.eulerAngles.x);
    }

    [Fact]
    public void joystickOffsetIsClampedToLengthOne()
    {
        Game.start();
        Game.toMain();
        mainUi.Instance.showJoystick();
        TouchManager joystick = Game.find("joystick").GetComponent<TouchManager>();
        Vector2 centre = new Vector2(640, 360);
        EngineHost.setPointer(centre, true);
        EngineHost.frame();
        EngineHost.setPointer(centre + new Vector2(50, 0), true);
        EngineHost.frame();
        // A 50-pixel offset reads 0.5.
        Assert.Equal(0.5f, joystick.GetTouchPosition.x, 4);
        EngineHost.setPointer(centre + new Vector2(300, 400), true);
        EngineHost.frame();
        // An offset of (300, 400) is 500 long and is scaled down to length 1: 300/500 = 0.6 and
        // 400/500 = 0.8.
        Assert.Equal(0.6f, joystick.GetTouchPosition.x, 4);
        Assert.Equal(0.8f, joystick.GetTouchPosition.y, 4);
        EngineHost.setPointer(centre, false);
        EngineHost.frame();
        // Releasing the pointer sets the offset back to zero.
        Assert.Equal(0f, joystick.GetTouchPosition.magnitude);
    }

    [Fact]
    public void sceneLoaderCallsBackAndLoadsAtTheFramesEnd()
    {
        Game.start();
        string during = null;
        // The callback runs within loadScene while Menu is still active; Main loads only after a
        // frame passes, within the 0.02 s wait.
        SceneLoader.Instance.loadScene("Main", () => during = SceneManager.GetActiveScene().name);
        Assert.Equal("Menu", during);
        Assert.Contains("scene: Main", Game.run("wait 0.02"));
    }
}
