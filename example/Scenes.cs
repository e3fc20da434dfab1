/*
 * Builds in code the two scenes and the Resources prefabs that the game's scripts load, and hands
 * them to the engine host. start resets the host and registers the Menu and Main builders. It then
 * makes the box prefabs, loads Menu and runs two frames. The level tables are parallel arrays
 * indexed by level number: they give each piece's tag, the number of pieces, the figure object and
 * the board its targets sit on. buildMain reads GameManager.Instance.curLevel, so a GameManager
 * instance must be set when Main is built.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part: the scenes "Menu" and "Main" and the Resources prefabs that Unity's editor
/// would hold, built in code, with the Inspector values and button wiring the scripts expect.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Resources paths of the box prefabs; start gives each the same one-second animator and an
    /// InstantiateBag component.
    /// </summary>
    public static readonly string[] boxes = { "boxairPlane", "boxxiaolu", "boxcaomei", "boxPiano", "boxCastle", "boxChick",
        "boxLove", "boxCow", "boxlu", "boxRabbit", "boxRedCow", "boxBlueCow", "boxWugui" };

    // Per level: the tag's stem and digits (as block builds them), the pieces, the figure, the board.
    static readonly string[] stems = { "feiji_", "xiaolu_", "caomei_", "gangqin_", "hongqi_", "xiaoji_", "Box", "niu_",
        "lu_", "rabbit_", "redCow_", "blueCow_", "wugui_" };
    /// <summary>
    /// Format strings for int.ToString. "00" pads to two digits, so level 0, piece 0 becomes
    /// feiji_01. "0" gives xiaoji_1 and "000" gives Box001.
    /// </summary>
    static readonly string[] digits = { "00", "00", "00", "00", "00", "0", "000", "00", "00", "00", "00", "00", "00" };
    /// <summary>
    /// Pieces per level; their tags run from 1 to this count.
    /// </summary>
    public static readonly int[] counts = { 9, 10, 9, 36, 26, 10, 13, 11, 13, 9, 16, 17, 7 };
    public static readonly string[] figures = { "planeFeiji", "xiaomaYuanxiaoma", "caomeiyuancaomei", "gangqingyuangangqing",
        "chengbaoyuanchengbao", "xiaoji", "loveyuanLove", "cowyuancow", "luyuanlu", "rabbityuanrabbit",
        "redCowyuanredCow", "blueCowYuanBlueCow", "wuGuiYuanWugui" };
    /// <summary>
    /// Several levels share otherMap, so their targets all hang under one object and are told apart
    /// only by their tag-based names.
    /// </summary>
    public static readonly string[] boards = { "oneMap", "twoMap", "otherMap", "fourMap", "fiveMap", "sixMap", "otherMap",
        "otherMap", "otherMap", "otherMap", "otherMap", "otherMap", "otherMap" };
    /// <summary>
    /// Each name here, in overs and in targets must be a public GameObject field of setShow. root
    /// sets these fields by reflection, and a missing field makes GetField return null, so SetValue
    /// throws.
    /// </summary>
    static readonly string[] maps = { "oneMap", "twoMap", "threeMap", "fourMap", "fiveMap", "sixMap", "otherMap" };
    // setShow's finished figures and the spots they move to.
    static readonly string[] overs = { "overAirPlane", "overXiaoma", "overCaomei", "overPiano", "overCastle",
        "overChicken", "overLove", "overCow", "overlu", "overRabbit", "overRedCow", "overBlueCow", "overWugui" };
    /// <summary>
    /// targets[i] is the spot that overs[i] is moved to, one pair per level.
    /// </summary>
    static readonly string[] targets = { "oneTarget", "twoTarget", "threeTarget", "fourTarget", "fiveTarget",
        "sixTarget", "sevenTarget", "eightTarget", "nineTarget", "tenTarget", "elevenTarget", "twelveTarget",
        "thirteenTarget" };

    /// <summary>
    /// Registers the scenes and prefabs, loads "Menu" and runs until its scripts have started.
    /// </summary>
    public static void start()
    {
        EngineHost.reset();
        EngineHost.registerScene("Menu", buildMenu);
        EngineHost.registerScene("Main", buildMain);
        foreach (string name in boxes)
        {
            // The box opens in one second, and the clip's last frame drops the bag.
            GameObject box = EngineHost.prefab(name);
            Animator animator = box.AddComponent<Animator>();
            // Disabled here. The event at normalized time 1 fires as the clip's end is crossed and
            // calls animatorEvent on each behaviour of the box.
            animator.enabled = false;
            animator.setClip(1);
            animator.addEvent(1, "animatorEvent");
            box.AddComponent<InstantiateBag>();
        }
        // These two prefabs carry nothing but their name.
        EngineHost.prefab("daiziPrefab");
        EngineHost.prefab("effect");
        SceneManager.LoadScene("Menu");
        EngineHost.frame();
        EngineHost.frame();
    }

    /// <summary>
    /// number is zero-based and the tag one-based. For example, tag(3, 35) is "gangqin_" +
    /// 36.ToString("00") = "gangqin_36", and tag(6, 12) is "Box013".
    /// </summary>
    public static string tag(int level, int number)
    {
        return stems[level] + (number + 1).ToString(digits[level]);
    }

    /// <summary>
    /// An inactive child is still parented. Its local position is reset, so every child starts at
    /// its parent's origin.
    /// </summary>
    static GameObject child(GameObject parent, string name, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.SetActive(active);
        go.transform.SetParent(parent.transform);
        go.transform.localPosition = Vector3.zero;
        return go;
    }

    static Button button(GameObject parent, string name)
    {
        return child(parent, name).AddComponent<Button>();
    }

    /// <summary>
    /// A root object that setShow's field of the same name points at, as set in the Inspector.
    /// </summary>
    static GameObject root(setShow show, string name)
    {
        GameObject go = new GameObject(name);
        typeof(setShow).GetField(name).SetValue(show, go);
        return go;
    }

    static GameObject field(setShow show, string name)
    {
        // Gives back what root stored, so it must run after root for that name. The board lookups
        // in buildMain depend on the maps loop having run first.
        return (GameObject)typeof(setShow).GetField(name).GetValue(show);
    }

    static void buildMenu()
    {
        GameObject manager = new GameObject("GameManager");
        manager.AddComponent<GameManager>();
        // This camera is not tagged MainCamera here, so Camera.main finds nothing in Menu and taps
        // fall back to the screen centre.
        child(manager, "TwoCamera").AddComponent<Camera>();
        GameObject spawner = child(manager, "instantiateBox");
        // One second's slide from here to the box's first stop.
        spawner.transform.position = new Vector3(-2.369f, 0.4f, -1.822f);
        spawner.AddComponent<instantiateBox>();
        GameObject knife = child(spawner, "knife", false);
        // At z -2.0 a two-second hold takes the knife past -2.4.
        knife.transform.position = new Vector3(-4.369f, 0.4f, -2.0f);
        knife.AddComponent<Animator>();

        new GameObject("SoundManager").AddComponent<SoundManager>();

        GameObject canvas = new GameObject("MenuCanvas");
        menuStart menu = canvas.AddComponent<menuStart>();
        button(canvas, "start");
        button(canvas, "btnSetting");
        // The settings panel starts inactive, so "click Close" or "scroll musicVolume" fails until
        // something activates it.
        GameObject setting = child(canvas, "setting", false);
        button(setting, "Close");
        child(setting, "musicVolume").AddComponent<Scrollbar>();
        child(canvas, "Levels");
        child(child(canvas, "menuPanel"), "Image", false);
        child(canvas, "xxxx");
        // Only these three buttons get listeners in this builder; the others have none added here.
        button(canvas, "quit").onClick.AddListener(menu.Quit);
        button(canvas, "moreGame").onClick.AddListener(menu.MoreGame);
        button(canvas, "kefu").onClick.AddListener(menu.KeFu);
    }

    static void buildMain()
    {
        GameObject canvas = new GameObject("Canvas");
        mainUi ui = canvas.AddComponent<mainUi>();
        // The joystick starts inactive; MouseLook reads it through rightController.
        TouchManager joystick = child(canvas, "joystick", false).AddComponent<TouchManager>();
        GameObject win = child(canvas, "GameWin", false);
        win.AddComponent<gameWin>();
        button(child(win, "Image"), "close");
        button(win, "nextLevel");
        button(win, "home");
        button(canvas, "return");
        button(canvas, "pause").onClick.AddListener(ui.Pause);
        // The panels mainUi shows or hides are handed to it directly, and all of them start
        // hidden.
        ui.Continue = child(canvas, "Continue", false);
        button(ui.Continue, "resume").onClick.AddListener(ui.Resume);
        ui.Count = child(canvas, "Count", false);
        button(ui.Count, "addCount").onClick.AddListener(ui.AddCount);
        ui.TimeTips = child(canvas, "TimeTips", false);
        button(ui.TimeTips, "startTime").onClick.AddListener(ui.ConTinue);
        ui.TimeExhaustion = child(canvas, "TimeExhaustion", false);
        button(ui.TimeExhaustion, "addTime").onClick.AddListener(ui.ConTinueTime);
        // timeText is active itself but inactive in the hierarchy, because its parent "time" is
        // inactive.
        ui.TimeText = child(child(canvas, "time", false), "timeText").AddComponent<Text>();
        ui.JiaZaibg = child(canvas, "JiaZaibg", false);
        ui.slider = child(ui.JiaZaibg, "slider").AddComponent<Slider>();
        ui.m_Bagtip = child(canvas, "bagTip").transform;
        ui.m_overTip = child(canvas, "overTip", false).transform;
        GameObject tipsImage = child(canvas, "tipsImage");
        tipsImage.AddComponent<tips>();
        child(tipsImage, "tipBg").AddComponent<Image>();
        ui.tipsImage = tipsImage.transform;
        LookAT look = canvas.AddComponent<LookAT>();

        GameObject camera = new GameObject("Main Camera");
        // The tag lets Camera.main find this camera, so taps in Main project through it.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        setShow show = camera.AddComponent<setShow>();
        camera.AddComponent<MouseLook>().rightController = joystick;
        foreach (string name in maps)
        {
            root(show, name).SetActive(false);
        }
        // Every piece starts with the shared plain material, and each siwtchMaterial holds
        // highlight as its default.
        Material plain = new Material("plain");
        Material highlight = new Material("highlight");
        for (int level = 0; level < figures.Length; level++)
        {
            GameObject figure = child(camera, figures[level], false);
            GameObject board = field(show, boards[level]);
            for (int i = 0; i < counts[level]; i++)
            {
                // Pieces in rows of ten in front of the camera; each target lies straight behind
                // its piece and one lower, so no flight crosses another piece.
                Vector3 slot = new Vector3(-5.4f + i % 10 * 1.2f, 2.4f - i / 10 * 1.2f, 5);
                string name = tag(level, i);
                GameObject target = child(board, name + "Target");
                // Targets are local to the board, pieces local to the figure. Piece 13, for
                // example, is in column 3 and row 1 (integer division). Its slot is (-5.4 + 3.6,
                // 2.4 - 1.2, 5) = (-1.8, 1.2, 5), and its target is at (-1.8, 0.2, 8).
                target.transform.localPosition = slot + new Vector3(0, -1, 3);
                GameObject piece = child(figure, name);
                // Each piece is tagged with its own name.
                piece.tag = name;
                piece.transform.localPosition = slot;
                piece.AddComponent<BoxCollider>();
                piece.AddComponent<MeshRenderer>().material = plain;
                block b = piece.AddComponent<block>();
                // block.number and siwtchMaterial.id hold the same zero-based index.
                b.number = i;
                b.m_Target = target;
                siwtchMaterial s = piece.AddComponent<siwtchMaterial>();
                s.id = i;
                s.defaultMaterial = highlight;
            }
        }
        // Level 4 has 26 pieces, hongqi_01 to hongqi_26, so this object takes the next number in
        // that series; it has no components.
        child(camera, "hongqi_27", false);
        GameObject bag = child(child(camera, "Bag", false), "bag");
        bag.AddComponent<Animator>();
        // The bag object is active under an inactive "Bag" parent, and its Bag script gets the
        // same TimeTips panel as mainUi.
        bag.AddComponent<Bag>().TimeTips = ui.TimeTips;
        child(bag, "kouzi");

        for (int level = 0; level < overs.Length; level++)
        {
            // Three units from figure to spot: a move of 1.5 s.
            root(show, overs[level]).transform.position = new Vector3(0, -3, 12);
            // The spot sits three units above the finished figure's start at the same depth.
            root(show, targets[level]).transform.position = new Vector3(0, 0, 12);
        }
        // A curLevel outside 0 to 12 throws here, since boards has one entry per level.
        look.obj = field(show, boards[GameManager.Instance.curLevel]);
    }
}
