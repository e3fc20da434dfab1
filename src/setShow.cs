/*
 * Runs one puzzle level from the camera object this script sits on. Start caches the level models
 * that are children of this object. Show then switches on just the model and board map chosen by
 * GameManager.curLevel, opening the Bag first when it is closed. Every frame, GameComplate
 * compares GameManager.Index with that level's threshold; on a match it marks the game over, calls
 * Over and resets Index. Over updates mainUi and starts speedMove, which flies the finished model
 * to its target, plays the win sound and effect, and then shows the win screen and calls the
 * Android activity.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class setShow : MonoBehaviour
{

    private Transform plane;       //游戏对象引用
    private Transform xiaoma;
    private Transform Bag;
    private Transform caomei;
    private Transform gangqin;
    private Transform chengbao;
    private Transform hongqi27;
    private Transform xiaoji;
    private Transform love;
    private Transform cow;
    private Transform lu;
    private Transform rabbit;
    private Transform redCow;
    private Transform blueCow;
    private Transform wugui;

    private Transform curobj;//获取当前游戏对象
    private Transform curTarget;//获取当前目标位置
    private Camera mainCamera;//获取相机

    public GameObject effect;//特效
    /// <summary>
    /// Board maps that Show enables one per level: oneMap, twoMap, fourMap, fiveMap and sixMap
    /// serve levels 0, 1, 3, 4 and 5, and otherMap serves level 2 and levels 6 to 12.
    /// </summary>
    public GameObject oneMap;
    public GameObject twoMap;
    public GameObject threeMap;
    public GameObject fourMap;
    public GameObject fiveMap;
    public GameObject sixMap;
    public GameObject otherMap;

    /// <summary>
    /// For each level, the over object is the Transform that speedMove moves, and the paired target
    /// gives its end position and becomes its parent; GameComplate picks the pair by curLevel, so
    /// level 4 uses overCastle and fiveTarget.
    /// </summary>
    public GameObject overAirPlane;
    public GameObject oneTarget;

    public GameObject overXiaoma;
    public GameObject twoTarget;

    public GameObject threeTarget;
    public GameObject overCaomei;

    public GameObject fourTarget;
    public GameObject overPiano;

    public GameObject fiveTarget;
    public GameObject overCastle;

    public GameObject sixTarget;
    public GameObject overChicken;

    public GameObject sevenTarget;
    public GameObject overLove;

    public GameObject eightTarget;
    public GameObject overCow;

    public GameObject nineTarget;
    public GameObject overlu;

    public GameObject tenTarget;
    public GameObject overRabbit;

    public GameObject elevenTarget;
    public GameObject overRedCow;

    public GameObject twelveTarget;
    public GameObject overBlueCow;

    public GameObject thirteenTarget;
    public GameObject overWugui;
	// Use this for initialization
	void Start ()
    {
        //获取MainCamera摄像机所挂在物体对应的相机脚本并赋值给mainCamera
        mainCamera = GetComponent<Camera>();

        // transform.Find with a plain name looks only at direct children, and every name here must
        // exist, because Show reads gameObject on each result without a null check.
        plane = transform.Find("planeFeiji");
        xiaoma = transform.Find("xiaomaYuanxiaoma");
        Bag = transform.Find("Bag");
        caomei = transform.Find("caomeiyuancaomei");
        gangqin = transform.Find("gangqingyuangangqing");
        chengbao = transform.Find("chengbaoyuanchengbao");
        love = transform.Find("loveyuanLove");
        cow = transform.Find("cowyuancow");
        lu = transform.Find("luyuanlu");
        hongqi27 = transform.Find("hongqi_27");
        xiaoji = transform.Find("xiaoji");
        rabbit = transform.Find("rabbityuanrabbit");
        redCow = transform.Find("redCowyuanredCow");
        blueCow = transform.Find("blueCowYuanBlueCow");
        wugui = transform.Find("wuGuiYuanWugui");

        // Replaces any Inspector value with the Resources asset named effect, which speedMove
        // instantiates on a win.
        effect = Resources.Load<GameObject>("effect");
        
        SingletonMono<GameManager>.Instance.isCanloseRotate = true;
        // Show reads every Transform found above, so it has to run after the Find calls.
        Show();

    }

    // Update is called once per frame
    void Update ()
    {
        // Completion is polled every frame; the Index reset inside GameComplate is what stops
        // completion from firing again on the next frame.
        GameComplate();
    }
    //判断游戏是否完成
    public void GameComplate()
    {
        // curLevel selects the threshold. The thresholds for levels 0 to 12 are 9, 10, 9, 36, 26,
        // 10, 13, 11, 13, 9, 16, 17 and 7, which equal the initial lengths of the matching sprite
        // arrays in tips; level 3, for example, uses 36, the same as tips.piano.
        switch (SingletonMono<GameManager>.Instance.curLevel)
        {
            case 0:
                if (SingletonMono<GameManager>.Instance.Index == 9)
                {
                    // These are stored in fields because Over reads them at once and speedMove
                    // reads them again after its waits.
                    curobj = overAirPlane.transform;
                    curTarget = oneTarget.transform;
                    // While isGameOver is true, siwtchMaterial stops showing the current piece.
                    SingletonMono<GameManager>.Instance.isGameOver = true;
                    // Over only starts a coroutine, so the model has not moved yet when this call
                    // returns.
                    Over();
                    // Resetting Index makes the next frame's check fail; without it, Over and a
                    // new speedMove would start on every frame.
                    SingletonMono<GameManager>.Instance.Index = 0;
                }
                break;
            case 1:
                // Same steps as level 0, with level 1's pair and a threshold of 10; the cases
                // below differ only in these values.
                if (SingletonMono<GameManager>.Instance.Index == 10)
                {
                    curobj = overXiaoma.transform;
                    curTarget = twoTarget.transform;
                    SingletonMono<GameManager>.Instance.isGameOver = true;
                    Over();
                    SingletonMono<GameManager>.Instance.Index = 0;
                }
                break;
            case 2:
                if (SingletonMono<GameManager>.Instance.Index == 9)
                {
                    curobj = overCaomei.transform;
                    curTarget = threeTarget.transform;
                    SingletonMono<GameManager>.Instance.isGameOver = true;
                    Over();
                    SingletonMono<GameManager>.Instance.Index = 0;
                }
                break;
            case 3:
                if (SingletonMono<GameManager>.Instance.Index == 36)
                {
                    curobj = overPiano.transform;
                    curTarget = fourTarget.transform;
                    SingletonMono<GameManager>.Instance.isGameOver = true;
                    Over();
                    SingletonMono<GameManager>.Instance.Index = 0;
                }
                break;
            case 4:
                if (SingletonMono<GameManager>.Instance.Index == 26)
                {
                    curobj = overCastle.transform;
                    curTarget = fiveTarget.transform;
                    SingletonMono<GameManager>.Instance.isGameOver = true;
                    Over();
                    SingletonMono<GameManager>.Instance.Index = 0;
                }
                break;
            case 5:
                if (SingletonMono<GameManager>.Instance.Index == 10)
                {
                    curobj = overChicken.transform;
                    curTarget = sixTarget.transform;
                    SingletonMono<GameManager>.Instance.isGameOver = true;
                    Over();
                    SingletonMono<GameManager>.Instance.Index = 0;
                }
                break;
            case 6:
                if (SingletonMono<GameManager>.Instance.Index == 13)
                {
                    curobj = overLove.transform;
                    curTarget = sevenTarget.transform;
                    SingletonMono<GameManager>.Instance.isGameOver = true;
                    Over();
                    SingletonMono<GameManager>.Instance.Index = 0;
                }
                break;
            case 7:
                if (SingletonMono<GameManager>.Instance.Index == 11)
                {
                    curobj = overCow.transform;
                    curTarget = eightTarget.transform;
                    SingletonMono<GameManager>.Instance.isGameOver = true;
                    Over();
                    SingletonMono<GameManager>.Instance.Index = 0;
                }
                break;
            case 8:
                if (SingletonMono<GameManager>.Instance.Index == 13)
                {
                    curobj = overlu.transform;
                    curTarget = nineTarget.transform;
                    SingletonMono<GameManager>.Instance.isGameOver = true;
                    Over();
                    SingletonMono<GameManager>.Instance.Index = 0;
                }
                break;
            case 9:
                if (SingletonMono<GameManager>.Instance.Index == 9)
                {
                    curobj = overRabbit.transform;
                    curTarget = tenTarget.transform;
                    SingletonMono<GameManager>.Instance.isGameOver = true;
                    Over();
                    SingletonMono<GameManager>.Instance.Index = 0;
                }
                break;
            case 10:
                if (SingletonMono<GameManager>.Instance.Index == 16)
                {
                    curobj = overRedCow.transform;
                    curTarget = elevenTarget.transform;
                    SingletonMono<GameManager>.Instance.isGameOver = true;
                    Over();
                    SingletonMono<GameManager>.Instance.Index = 0;
                }
                break;
            case 11:
                if (SingletonMono<GameManager>.Instance.Index == 17)
                {
                    curobj = overBlueCow.transform;
                    curTarget = twelveTarget.transform;
                    SingletonMono<GameManager>.Instance.isGameOver = true;
                    Over();
                    SingletonMono<GameManager>.Instance.Index = 0;
                }
                break;
            case 12:
                if (SingletonMono<GameManager>.Instance.Index == 7)
                {
                    curobj = overWugui.transform;
                    curTarget = thirteenTarget.transform;
                    SingletonMono<GameManager>.Instance.isGameOver = true;
                    Over();
                    SingletonMono<GameManager>.Instance.Index = 0;
                }
                break;
            // Any curLevel outside 0 to 12 never completes here.
            default:
                break;
        }
        // One-shot handoff: when isCanShowMainCamera is raised, ray input and this camera come
        // back on, and clearing the flag keeps the block from repeating each frame.
        if(SingletonMono<GameManager>.Instance.isCanShowMainCamera)
        {
            Debug.Log("zzzISCanShowMainCamera");
            SingletonMono<GameManager>.Instance.isCanSetRay=true;
            // Reverses Show, which turns this camera off while the Bag is opened.
            mainCamera.enabled = true;
            SingletonMono<GameManager>.Instance.isCanShowMainCamera = false;
        }
    }
    /// <summary>
    /// Needs curobj and curTarget to be set first; GameComplate assigns both just before calling
    /// this.
    /// </summary>
    public void Over()
    {
        print("完成拼图");
        mainUi.instance.IsJiShi=false;
        SingletonMono<mainUi>.Instance.hideTipImage();
        menuStart.Instance.btnSetting.gameObject.SetActive(false);
        mainUi.Instance.showJoystick();
        // A speed of 2 means 2 units per second: a model 3 units from its target arrives 1.5 s
        // after speedMove's 4 s wait, about 5.5 s after Over.
        StartCoroutine(speedMove(curobj,curTarget.position,2f));
    }
   /// <summary>
   /// Moves self to target and then runs the win sequence; it rotates curobj rather than self, and
   /// the two are the same Transform when started from Over.
   /// </summary>
   public IEnumerator speedMove(Transform self,Vector3 target,float speed)
    {
        //使玩家面朝屏幕
        yield return new WaitForSeconds(4f);
        // Only levels 0 and 1 turn by -90 degrees about the local Y axis before moving.
        if (SingletonMono<GameManager>.Instance.curLevel == 0||SingletonMono<GameManager>.Instance.curLevel == 1)
        {
            curobj.transform.Rotate(new Vector3(0, -90, 0));
        }
        // MoveTowards never overshoots and returns the target exactly once it is within one step,
        // so this exact equality test ends the loop; each pass waits one frame, and scaling by
        // Time.deltaTime keeps the speed independent of frame rate.
        while (self.position != target)
        {
            self.position = Vector3.MoveTowards(self.position,target,speed*Time.deltaTime);
            yield return null;
        }
        // The loop exits only when the positions are equal, so this branch runs as soon as the
        // move ends.
        if (self.position == target)
        {
            SingletonMono<SoundManager>.Instance.playEffect(SoundPath.win);
            GameObject curEffect;
            curEffect = Instantiate(effect);
            // The effect appears at a fixed world position, not at the model, and Destroy with a 3
            // s delay removes it on its own.
            curEffect.transform.position = new Vector3(0,-0.37f,-2.06f);
            Destroy(curEffect,3f);

            // SetParent keeps the world position by default, so the model stays where it is but
            // follows curTarget from now on.
            curobj.transform.SetParent(curTarget);
            // Pause before the end tip; the time from Over to here is 4 s, plus the travel time,
            // plus 2 s.
            yield return new WaitForSeconds(2f);
            SingletonMono<mainUi>.Instance.showoverTip();

            AndroidTool.single.YuanSheng();
            SingletonMono<mainUi>.Instance.gameWin.gameObject.SetActive(true);
            
            // Calls the Java method ChaPing on UnityPlayer's currentActivity; the using blocks
            // dispose both Java references once the call returns.
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                   jo.Call("ChaPing");
                }
            }
        }
    }

    //初始定义每次开始进入生成那一张图片
    private void Show() {

        // Runs only when Bag is closed: the camera, joystick and ray input are turned off while
        // Bag and its tip are shown, and GameComplate turns the camera and ray input back on once
        // isCanShowMainCamera is raised.
        if (!Bag.gameObject.activeInHierarchy)
        {
            mainCamera.enabled = false;
            SingletonMono<mainUi>.Instance.hideJoystick();
            SingletonMono<GameManager>.Instance.isCanSetRay = false;
            Bag.gameObject.SetActive(true);
            SingletonMono<mainUi>.Instance.showBagTip();
            SingletonMono<mainUi>.Instance.hideTipImage();
        }
        // Turns off whatever model is still on, together with its map, before the switch below
        // enables the current level's objects.
        if (plane.gameObject.activeInHierarchy)
        {
            oneMap.gameObject.SetActive(false);
            plane.gameObject.SetActive(false);
        }
        if (xiaoma.gameObject.activeInHierarchy)
        {
            twoMap.gameObject.SetActive(false);
            xiaoma.gameObject.SetActive(false);
        }
        if (caomei.gameObject.activeInHierarchy)
        {
            // caomei shares otherMap with levels 6 to 12.
            otherMap.gameObject.SetActive(false);
            caomei.gameObject.SetActive(false);
        }
        if (gangqin.gameObject.activeInHierarchy)
        {
            fourMap.gameObject.SetActive(false);
            gangqin.gameObject.SetActive(false);
        }
        if (chengbao.gameObject.activeInHierarchy)
        {
            fiveMap.gameObject.SetActive(false);
            chengbao.gameObject.SetActive(false);
        }
        // hongqi27 has no map of its own; fiveMap is cleared together with chengbao.
        if (hongqi27.gameObject.activeInHierarchy)
        {
            hongqi27.gameObject.SetActive(false);
        }
        if (xiaoji.gameObject.activeInHierarchy)
        {
            sixMap.gameObject.SetActive(false);
            xiaoji.gameObject.SetActive(false);
        }

        // otherMap may be turned off several times here; SetActive(false) on an object that is
        // already inactive changes nothing, and the switch re-enables it for the levels that use
        // it.
        if (love.gameObject.activeInHierarchy)
        {
            otherMap.SetActive(false);
            love.gameObject.SetActive(false);
        }
        if (cow.gameObject.activeInHierarchy)
        {
            otherMap.SetActive(false);
            cow.gameObject.SetActive(false);
        }
        if (lu.gameObject.activeInHierarchy)
        {
            otherMap.SetActive(false);
            lu.gameObject.SetActive(false);
        }
        if (rabbit.gameObject.activeInHierarchy)
        {
            otherMap.SetActive(false);
            rabbit.gameObject.SetActive(false);
        }
        if (redCow.gameObject.activeInHierarchy)
        {
            otherMap.SetActive(false);
            redCow.gameObject.SetActive(false);
        }
        if (blueCow.gameObject.activeInHierarchy)
        {
            otherMap.SetActive(false);
            blueCow.gameObject.SetActive(false);
        }
        if (wugui.gameObject.activeInHierarchy)
        {
            otherMap.SetActive(false);
            wugui.gameObject.SetActive(false);
        }
        // Enables the model and map for curLevel; level 4 also enables the flag.
        switch (SingletonMono<GameManager>.Instance.curLevel)
        {
            case 0:
                plane.gameObject.SetActive(true);
                oneMap.gameObject.SetActive(true);
                break;
            case 1:
                twoMap.gameObject.SetActive(true);
                xiaoma.gameObject.SetActive(true);
                break;
            case 2:
                otherMap.gameObject.SetActive(true);
                caomei.gameObject.SetActive(true);
                break;
            case 3:
                fourMap.gameObject.SetActive(true);
                gangqin.gameObject.SetActive(true);
                break;
            case 4:
                fiveMap.gameObject.SetActive(true);
                chengbao.gameObject.SetActive(true);
                hongqi27.gameObject.SetActive(true);

                // Parents the flag to overCastle, the Transform that GameComplate moves for level
                // 4, so the flag travels with the castle in speedMove.
                hongqi27.transform.SetParent(overCastle.transform);
                break;
            case 5:
                sixMap.gameObject.SetActive(true);
                xiaoji.gameObject.SetActive(true);
                break;
            case 6:
                otherMap.gameObject.SetActive(true);
                love.gameObject.SetActive(true);
                break;
            case 7:
                otherMap.gameObject.SetActive(true);
                cow.gameObject.SetActive(true);
                break;
            case 8:
                otherMap.gameObject.SetActive(true);
                lu.gameObject.SetActive(true);
                break;
            case 9:
                otherMap.gameObject.SetActive(true);
                rabbit.gameObject.SetActive(true);
                break;
            case 10:
                otherMap.gameObject.SetActive(true);
                redCow.gameObject.SetActive(true);
                break;
            case 11:
                otherMap.gameObject.SetActive(true);
                blueCow.gameObject.SetActive(true);
                break;
            case 12:
                otherMap.gameObject.SetActive(true);
                wugui.gameObject.SetActive(true);
                break;
            // Any other curLevel leaves all level models inactive.
            default:
                break;

        }
    }

}
