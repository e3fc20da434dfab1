/*
 * Handles left clicks on one building piece. Each click, every block reads the level from the
 * shared GameManager, picks that level's tag list and compares the hit collider's tag with the
 * entry at its own number. A match while number equals GameManager.Index runs LevelTest: Index
 * advances, the tip sprite changes and the piece flies onto m_Target in two steps. A miss on a
 * collider with this object's name plays a wobble, if GameManager.isCanloseRotate allows it. The
 * wobble also blocks further wobbles until it ends and lowers the saved Count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;


public class block : MonoBehaviour
{
    /// <summary>
    /// This piece's place in the level's order. It indexes the current level's tag array and is
    /// compared with GameManager.Index, so it must be below that array's length.
    /// </summary>
    public int number;
    /// <summary>
    /// The placed piece takes this object's position, rotation and scale.
    /// </summary>
    public GameObject m_Target;
    private int index;
    /// <summary>
    /// Set by LevelTest and passed by value to speedMove, which adds its own one-unit lift.
    /// </summary>
    Vector3 targetPosition;
    /// <summary>
    /// Copied from m_Target in LevelTest, but speedMove applies it only on level 3.
    /// </summary>
    Vector3 scale;
    /// <summary>
    /// x, y, z and w hold quaternion components shared by LevelTest and setRotate. setRotate saves
    /// the piece's rotation here before a wobble and rebuilds it from them afterwards.
    /// </summary>
    private float x;
    private float y;
    private float z;
    private float w;
    int count = 8;
    /// <summary>
    /// Set when the piece reaches the point above its target. It switches speedMove from the
    /// rise-and-approach loop to the descent loop.
    /// </summary>
    bool isAboveTarget;
    int currentLevel;

    /// <summary>
    /// One tag array per level, indexed by number. Levels 0 to 12 use feijiTag, xiaolu, caomei,
    /// gangqin, chengbao, xiaoji, love, cow, lu, rabbit, redCow, blueCow and wuGui, in that order.
    /// </summary>
    string[] feijiTag=new string[9] { "feiji_01","feiji_02", "feiji_03", "feiji_04", "feiji_05","feiji_06",
    "feiji_07","feiji_08","feiji_09"};
        //飞机积木
    string[] xiaolu = new string[10] {"xiaolu_01","xiaolu_02","xiaolu_03" ,"xiaolu_04" ,"xiaolu_05" ,"xiaolu_06" ,
    "xiaolu_07" ,"xiaolu_08","xiaolu_09" ,"xiaolu_10" };//小鹿积木
    /// <summary>
    /// Level 2 has 9 tags, so valid numbers here are 0 to 8.
    /// </summary>
    string[] caomei=new string[9] { "caomei_01","caomei_02" ,"caomei_03","caomei_04" ,"caomei_05","caomei_06" ,"caomei_07","caomei_08" ,
    "caomei_09" };//草莓积木
    string[] xiaoji = new string[10] {"xiaoji_1","xiaoji_2" ,"xiaoji_3" ,"xiaoji_4" ,"xiaoji_5","xiaoji_6" ,"xiaoji_7" ,
    "xiaoji_8" ,"xiaoji_9" ,"xiaoji_10" };//小鸡积木
    /// <summary>
    /// Created empty and filled in Start, 36 entries for level 3.
    /// </summary>
    string[] gangqin = new string[36];//钢琴积木
    /// <summary>
    /// Level 4's tags. Start fills it with the hongqi_ prefix, not with the field's own name.
    /// </summary>
    string[] chengbao = new string[26];//橙色积木

    string[] love = new string[13] { "Box001","Box002" ,"Box003" ,"Box004" ,"Box005","Box006" ,"Box007" ,"Box008","Box009"
    ,"Box010" ,"Box011" ,"Box012" ,"Box013"}; //爱心积木
    string[] cow= new string[11] { "niu_01","niu_02" ,"niu_03" ,"niu_04" ,"niu_05","niu_06" ,"niu_07" ,"niu_08" ,"niu_09" ,
    "niu_10" ,"niu_11"};//牛积木
    /// <summary>
    /// Level 8's 13 road tags, filled in Start.
    /// </summary>
    string[] lu = new string[13];//路
    string[] rabbit = new string[9] { "rabbit_01","rabbit_02" ,"rabbit_03" ,"rabbit_04" ,"rabbit_05","rabbit_06" ,
    "rabbit_07" ,"rabbit_08" ,"rabbit_09"};//兔子
    /// <summary>
    /// Level 10 uses 16 tags and level 11 uses 17, both filled in Start.
    /// </summary>
    string[] redCow = new string[16];//红牛
    string[] blueCow = new string[17];//蓝牛

    /// <summary>
    /// Level 12 has 7 tags, the shortest list, so number must stay below 7 there.
    /// </summary>
    string[] wuGui = new string[7] { "wugui_01","wugui_02" ,"wugui_03" ,"wugui_04" ,"wugui_05","wugui_06" ,"wugui_07"};//乌龟

    // Start is called before the first frame update
    void Start()
    {

        // The five arrays left empty above are filled with a prefix and a one-based number, padded
        // to two digits below 10. For example, i = 3 gives gangqin_03 and i = 12 gives gangqin_12.
        // Start runs before this object's first Update, so the arrays are full before any click is
        // tested.
        for (int i = 1; i <= gangqin.Length; i++)//钢琴
        {
            if (i < 10)
            {
                // Index i - 1 keeps the array zero-based while the tag names count from 1.
                gangqin[i - 1] = "gangqin_0" + i;
            }
            else
            {
                gangqin[i - 1] = "gangqin_" + i;
            }
        }
        // Same scheme for level 4: 26 entries from hongqi_01 to hongqi_26.
        for (int i = 1; i <= chengbao.Length; i++)//红旗
        {
            if (i < 10)
            {
                chengbao[i - 1] = "hongqi_0" + i;
            }
            else
            {
                chengbao[i - 1] = "hongqi_" + i;
            }
        }
        // 13 road tags, lu_01 to lu_13.
        for (int i = 1; i <= lu.Length; i++)  //路
        {
            if (i < 10)
            {
                lu[i - 1] = "lu_0" + i;
            }
            else
            {
                lu[i - 1] = "lu_" + i;
            }
        }
        // 16 entries, redCow_01 to redCow_16.
        for (int i = 1; i <= redCow.Length; i++) //红牛
        {
            if (i < 10)
            {
                redCow[i - 1] = "redCow_0" + i;
            }
            else
            {
                redCow[i - 1] = "redCow_" + i;
            }
        }
        // 17 entries, blueCow_01 to blueCow_17.
        for (int i = 1; i <= blueCow.Length; i++) //蓝牛
        {
            if (i < 10)
            {
                blueCow[i - 1] = "blueCow_0" + i;
            }
            else
            {
                blueCow[i - 1] = "blueCow_" + i;
            }
        }
    }

    /// <summary>
    /// Every block in the scene runs this on the same click and casts its own identical ray. Only a
    /// block whose order and tag line up with the hit reacts.
    /// </summary>
    void Update()
    {
        // GetMouseButtonDown is true only in the frame of the press, so holding the button does
        // not repeat the check.
        if (Input.GetMouseButtonDown(0))//鼠标左键按下
        {
            //如果游戏已经结束或者者其他不在的界面直接返回
            // A piece already placed or still flying (its number below Index) takes no more taps.
            if (SingletonMono<GameManager>.Instance.isGameOver == true || SingletonMono<GameManager>.Instance.isCanSetRay == false
                || number < SingletonMono<GameManager>.Instance.Index)
            {
                // Pieces with number below Index have already been placed. Both branches below
                // need number to be at least Index.
                return;
            }

            //鼠标左键按下发射一条射线使用Raycast方法
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);//射线是由鼠标位置屏幕坐标转换过来的
            // The ray from the main camera through the cursor reports only the nearest collider it
            // hits. A click on empty space leaves every block unchanged.
            RaycastHit hit;
            //检测射线是否击中物体
            if (Physics.Raycast(ray, out hit))
            {
                // Each level block below has the same shape and differs only in the tag array.
                // They are separate ifs, but curLevel equals at most one of them.
                if (SingletonMono<GameManager>.Instance.curLevel == 0)
                {
                    // Both tests must pass: the hit collider carries this block's tag and this
                    // block is next in order. For example, with Index 2 on level 0, block number 2
                    // moves when the hit collider is tagged feiji_03.
                    if (hit.collider.CompareTag(feijiTag[number]) && number == SingletonMono<GameManager>.Instance.Index)
                    {
                        // From here the piece stops taking taps, because tipsScrite raises Index
                        // above its number in this same frame.
                        LevelTest();
                    }
                    else if (hit.collider.name == name && SingletonMono<GameManager>.Instance.isCanloseRotate)
                    {
                        // This is a wrong tap: the hit collider has this block's name but failed
                        // the tag or order test. Clearing isCanloseRotate stops a second wobble on
                        // any block until setRotate sets it back about three seconds later.
                        StartCoroutine(setRotate());
                        SingletonMono<GameManager>.Instance.isCanloseRotate = false;
                        SingletonMono<SoundManager>.Instance.playEffect(SoundPath.downLose);
                        // Count is 8 when it has never been saved, and each wrong tap stores one
                        // less. The first wrong tap stores 7; the next reads that 7 and stores 6.
                        PlayerPrefs.SetInt("Count", PlayerPrefs.GetInt("Count", 8) - 1);
                        Debug.LogError("剩余错误次数" + PlayerPrefs.GetInt("Count"));
                    }
                }
                // Level 1 uses the 10 xiaolu tags.
                if (SingletonMono<GameManager>.Instance.curLevel == 1)
                {
                    if (hit.collider.CompareTag(xiaolu[number]) && number == SingletonMono<GameManager>.Instance.Index)
                    {
                        LevelTest();
                    }
                    else if (hit.collider.name == name && SingletonMono<GameManager>.Instance.isCanloseRotate)
                    {
                        StartCoroutine(setRotate());
                        SingletonMono<GameManager>.Instance.isCanloseRotate = false;
                        SingletonMono<SoundManager>.Instance.playEffect(SoundPath.downLose);
                        PlayerPrefs.SetInt("Count", PlayerPrefs.GetInt("Count", 8) - 1);
                        Debug.LogError("剩余错误次数" + PlayerPrefs.GetInt("Count"));
                    }
                }
                // Level 2, strawberry tags. The wrong-tap branch here has no log line, unlike
                // levels 0 and 1.
                if (SingletonMono<GameManager>.Instance.curLevel == 2)
                {
                    if (hit.collider.CompareTag(caomei[number]) && number == SingletonMono<GameManager>.Instance.Index)
                    {
                        LevelTest();
                    }
                    else if (hit.collider.name == name && SingletonMono<GameManager>.Instance.isCanloseRotate)
                    {
                        StartCoroutine(setRotate());
                        SingletonMono<GameManager>.Instance.isCanloseRotate = false;
                        SingletonMono<SoundManager>.Instance.playEffect(SoundPath.downLose);
                        PlayerPrefs.SetInt("Count", PlayerPrefs.GetInt("Count", 8) - 1);
                    }
                }
                if (SingletonMono<GameManager>.Instance.curLevel == 3)
                {
                    // Level 3 reads gangqin, which Start filled. On this level speedMove also
                    // resizes the piece to the target's scale.
                    if (hit.collider.CompareTag(gangqin[number]) && number == SingletonMono<GameManager>.Instance.Index)
                    {
                        LevelTest();
                    }
                    else if (hit.collider.name == name && SingletonMono<GameManager>.Instance.isCanloseRotate)
                    {
                        StartCoroutine(setRotate());
                        SingletonMono<GameManager>.Instance.isCanloseRotate = false;
                        SingletonMono<SoundManager>.Instance.playEffect(SoundPath.downLose);
                        PlayerPrefs.SetInt("Count", PlayerPrefs.GetInt("Count", 8) - 1);
                    }
                }
                if (SingletonMono<GameManager>.Instance.curLevel == 4)
                {
                    // Level 4 matches hongqi_ tags through the chengbao array.
                    if (hit.collider.CompareTag(chengbao[number]) && number == SingletonMono<GameManager>.Instance.Index)
                    {
                        LevelTest();
                    }
                    else if (hit.collider.name == name && SingletonMono<GameManager>.Instance.isCanloseRotate)
                    {
                        StartCoroutine(setRotate());
                        SingletonMono<GameManager>.Instance.isCanloseRotate = false;
                        SingletonMono<SoundManager>.Instance.playEffect(SoundPath.downLose);
                        PlayerPrefs.SetInt("Count", PlayerPrefs.GetInt("Count", 8) - 1);
                    }
                }
                // From level 5 on, the sound comes before StartCoroutine. setRotate reads the
                // rotation synchronously, so the order still saves the pre-wobble rotation.
                if (SingletonMono<GameManager>.Instance.curLevel == 5)
                {
                    if (hit.collider.CompareTag(xiaoji[number]) && number == SingletonMono<GameManager>.Instance.Index)
                    {
                        LevelTest();
                    }
                    else if (hit.collider.name == name && SingletonMono<GameManager>.Instance.isCanloseRotate)
                    {
                        SingletonMono<SoundManager>.Instance.playEffect(SoundPath.downLose);
                        SingletonMono<GameManager>.Instance.isCanloseRotate = false;
                        PlayerPrefs.SetInt("Count", PlayerPrefs.GetInt("Count", 8) - 1);
                        StartCoroutine(setRotate());
                    }
                }
                if (SingletonMono<GameManager>.Instance.curLevel == 6)
                {
                    // Level 6 tags are Box001 to Box013, so valid numbers are 0 to 12.
                    if (hit.collider.CompareTag(love[number]) && number == SingletonMono<GameManager>.Instance.Index)
                    {
                        LevelTest();
                    }
                    else if (hit.collider.name == name && SingletonMono<GameManager>.Instance.isCanloseRotate)
                    {
                        SingletonMono<SoundManager>.Instance.playEffect(SoundPath.downLose);
                        SingletonMono<GameManager>.Instance.isCanloseRotate = false;
                        PlayerPrefs.SetInt("Count", PlayerPrefs.GetInt("Count", 8) - 1);
                        StartCoroutine(setRotate());
                    }
                }
                if (SingletonMono<GameManager>.Instance.curLevel == 7)
                {
                    if (hit.collider.CompareTag(cow[number]) && number == SingletonMono<GameManager>.Instance.Index)
                    {
                        LevelTest();
                    }
                    else if (hit.collider.name == name && SingletonMono<GameManager>.Instance.isCanloseRotate)
                    {
                        SingletonMono<SoundManager>.Instance.playEffect(SoundPath.downLose);
                        SingletonMono<GameManager>.Instance.isCanloseRotate = false;
                        PlayerPrefs.SetInt("Count", PlayerPrefs.GetInt("Count", 8) - 1);
                        StartCoroutine(setRotate());
                    }
                }
                if (SingletonMono<GameManager>.Instance.curLevel == 8)
                {
                    // Level 8 reads the road tags built in Start.
                    if (hit.collider.CompareTag(lu[number]) && number == SingletonMono<GameManager>.Instance.Index)
                    {
                        LevelTest();
                    }
                    else if (hit.collider.name == name && SingletonMono<GameManager>.Instance.isCanloseRotate)
                    {
                        SingletonMono<SoundManager>.Instance.playEffect(SoundPath.downLose);
                        SingletonMono<GameManager>.Instance.isCanloseRotate = false;
                        StartCoroutine(setRotate());
                        PlayerPrefs.SetInt("Count", PlayerPrefs.GetInt("Count", 8) - 1);
                    }
                }
                if (SingletonMono<GameManager>.Instance.curLevel == 9)
                {
                    if (hit.collider.CompareTag(rabbit[number]) && number == SingletonMono<GameManager>.Instance.Index)
                    {
                        LevelTest();
                    }
                    else if (hit.collider.name == name && SingletonMono<GameManager>.Instance.isCanloseRotate)
                    {
                        SingletonMono<SoundManager>.Instance.playEffect(SoundPath.downLose);
                        SingletonMono<GameManager>.Instance.isCanloseRotate = false;
                        StartCoroutine(setRotate());
                        PlayerPrefs.SetInt("Count", PlayerPrefs.GetInt("Count", 8) - 1);
                    }
                }
                if (SingletonMono<GameManager>.Instance.curLevel == 10)
                {
                    // Level 10 reads redCow, 16 tags.
                    if (hit.collider.CompareTag(redCow[number]) && number == SingletonMono<GameManager>.Instance.Index)
                    {
                        LevelTest();
                    }
                    else if (hit.collider.name == name && SingletonMono<GameManager>.Instance.isCanloseRotate)
                    {
                        SingletonMono<SoundManager>.Instance.playEffect(SoundPath.downLose);
                        SingletonMono<GameManager>.Instance.isCanloseRotate = false;
                        StartCoroutine(setRotate());
                        PlayerPrefs.SetInt("Count", PlayerPrefs.GetInt("Count", 8) - 1);
                    }
                }
                if (SingletonMono<GameManager>.Instance.curLevel == 11)
                {
                    if (hit.collider.CompareTag(blueCow[number]) && number == SingletonMono<GameManager>.Instance.Index)
                    {
                        LevelTest();
                    }
                    else if (hit.collider.name == name && SingletonMono<GameManager>.Instance.isCanloseRotate)
                    {
                        SingletonMono<SoundManager>.Instance.playEffect(SoundPath.downLose);
                        SingletonMono<GameManager>.Instance.isCanloseRotate = false;
                        StartCoroutine(setRotate());
                        PlayerPrefs.SetInt("Count", PlayerPrefs.GetInt("Count", 8) - 1);
                    }
                }
                if (SingletonMono<GameManager>.Instance.curLevel == 12)
                {
                    // Level 12 is the last level that wins through to nextLevelEvent's wrap back
                    // to 0.
                    if (hit.collider.CompareTag(wuGui[number]) && number == SingletonMono<GameManager>.Instance.Index)
                    {
                        LevelTest();
                    }
                    else if (hit.collider.name == name && SingletonMono<GameManager>.Instance.isCanloseRotate)
                    {
                        SingletonMono<SoundManager>.Instance.playEffect(SoundPath.downLose);
                        SingletonMono<GameManager>.Instance.isCanloseRotate = false;
                        StartCoroutine(setRotate());
                        PlayerPrefs.SetInt("Count", PlayerPrefs.GetInt("Count", 8) - 1);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 关卡判断
    /// </summary>
    public void LevelTest()
    {
        // The target's position and scale are captured, and the piece snaps at once to the
        // target's rotation. Two coroutines then start: tipsScrite moves the tip on, and speedMove
        // flies the piece at 4 units per second.
        targetPosition = m_Target.transform.position;
        SingletonMono<SoundManager>.Instance.playEffect(SoundPath.down0);
        scale = m_Target.transform.localScale;
        transform.rotation = m_Target.transform.rotation;
        // These are the same fields setRotate restores from. If a wobble is still running on this
        // piece, its final reset now lands on the target's rotation.
        x = m_Target.transform.rotation.x;
        y = m_Target.transform.rotation.y;
        z = m_Target.transform.rotation.z;
        w = m_Target.transform.rotation.w;
        // StartCoroutine runs tipsScrite up to its yield right away, so Index rises before the
        // piece starts moving.
        StartCoroutine(tipsScrite());
        StartCoroutine(speedMove(transform, targetPosition, 4f));
    }

    /// <summary>
    /// The wrong-tap wobble runs three one-second DOTween local rotations. Each is measured from
    /// the starting angles rather than chained: x + 10, then x - 90, then z - 20. A hard reset to
    /// the saved rotation follows.
    /// </summary>
    private IEnumerator setRotate()
    {
        // The rotation is kept as quaternion components for the snap back; the wobble turns about
        // the piece's own local Euler angles.
        x = transform.rotation.x;
        // The components are copied one by one and rebuilt at the end; there is no Quaternion
        // reference to keep.
        y = transform.rotation.y;
        z = transform.rotation.z;
        w = transform.rotation.w;
        Vector3 euler = transform.localEulerAngles;
        // RotateMode.Fast takes the shortest way round to each target angle.
        Tweener tween = transform.DOLocalRotate(new Vector3(euler.x + 10, euler.y, euler.z), 1, RotateMode.Fast);
        // Each wait equals its tween's one-second duration, so a step starts as the previous one
        // ends. The whole wobble takes about three seconds.
        yield return new WaitForSeconds(1f);
        tween = transform.DOLocalRotate(new Vector3(euler.x - 90, euler.y, euler.z), 1, RotateMode.Fast);
        yield return new WaitForSeconds(1f);
        tween = transform.DOLocalRotate(new Vector3(euler.x, euler.y, euler.z - 20), 1, RotateMode.Fast);
        yield return new WaitForSeconds(1f);
        // This sets the world rotation directly, so the finished third tween's pose is replaced.
        transform.rotation = new Quaternion(x, y, z, w);
        // The flag lives on the shared GameManager, so this reopens wrong taps for every block,
        // not just this one.
        SingletonMono<GameManager>.Instance.isCanloseRotate = true;
        tween.SetAutoKill(true);
    }

    /// <summary>
    /// 物体运动
    /// </summary>
    /// <param name="self"></param>
    /// <param name="target"></param>
    /// <param name="speed"></param>
    /// <returns></returns>
    public IEnumerator speedMove(Transform self, Vector3 target, float speed)
    {
        // The first phase ends one unit above the target. For example, target (2, 0, 1) gives a
        // first stop at (2, 1, 1), reached at 4 units per second from LevelTest.
        target.y = target.y + 1;
        // Only level 3 resizes the piece to the target's scale before it moves.
        if (SingletonMono<GameManager>.Instance.curLevel == 3)
        {
            self.localScale = scale;
        }
        // Vector3 inequality uses Unity's tolerance, and MoveTowards returns the goal exactly once
        // within a step, so the loop ends on arrival.
        while (self.position != target && isAboveTarget == false)
        {
            // A step of speed times deltaTime keeps the speed the same at any frame rate. At 4
            // units per second and 60 frames, each step is about 0.067 units.
            self.position = Vector3.MoveTowards(self.position, target, speed * Time.deltaTime);
            yield return null;
        }
        // This is false when isAboveTarget was already set on entry. Then the target is not
        // lowered and the second loop heads for the raised point.
        if (self.position == target)
        {
            // isAboveTarget stays true once set, so a piece runs the first phase only once in its
            // lifetime.
            isAboveTarget = true;
            // The goal drops back to the target's own height for the descent.
            target.y = target.y - 1;
            SingletonMono<SoundManager>.Instance.playEffect(SoundPath.down1);
        }
        while (self.position != target && isAboveTarget)
        {
            Debug.Log(name);
            // The descent uses a fixed 5 units per second, regardless of the speed argument.
            self.position = Vector3.MoveTowards(self.position, target, 5 * Time.deltaTime);
            // Yielding 0 waits one frame, like null.
            yield return 0;
        }
    }

    //提示精灵的更换
    public IEnumerator tipsScrite()
    {
        // The shared order counter goes up first, and the tip for the new Index is shown. The
        // length check leaves the last sprite once Index passes the end. For example, with 9
        // airPlane sprites, Index going from 8 to 9 leaves the tip unchanged.
        SingletonMono<GameManager>.instance.Index++;
        if (SingletonMono<GameManager>.Instance.curLevel == 0 && SingletonMono<GameManager>.instance.Index < SingletonMono<tips>.Instance.airPlane.Length)
        {
            SingletonMono<tips>.Instance.tipsBg.sprite = SingletonMono<tips>.Instance.airPlane[SingletonMono<GameManager>.instance.Index];
        }
        if (SingletonMono<GameManager>.Instance.curLevel == 1 && SingletonMono<GameManager>.instance.Index < SingletonMono<tips>.Instance.xiaoma.Length)
        {
            // Level 1's tips come from the xiaoma sprite list, although its tags come from xiaolu.
            SingletonMono<tips>.Instance.tipsBg.sprite = SingletonMono<tips>.Instance.xiaoma[SingletonMono<GameManager>.instance.Index];
        }
        if (SingletonMono<GameManager>.Instance.curLevel == 2 && SingletonMono<GameManager>.instance.Index < SingletonMono<tips>.Instance.caomei.Length)
        {
            SingletonMono<tips>.Instance.tipsBg.sprite = SingletonMono<tips>.Instance.caomei[SingletonMono<GameManager>.instance.Index];
        }
        if (SingletonMono<GameManager>.Instance.curLevel == 3 && SingletonMono<GameManager>.instance.Index < SingletonMono<tips>.Instance.piano.Length)
        {
            SingletonMono<tips>.Instance.tipsBg.sprite = SingletonMono<tips>.Instance.piano[SingletonMono<GameManager>.instance.Index];
        }
        if (SingletonMono<GameManager>.Instance.curLevel == 4 && SingletonMono<GameManager>.instance.Index < SingletonMono<tips>.Instance.hongqi.Length)
        {
            // Level 4's tip sprites are the hongqi list, matching the tags Start built.
            SingletonMono<tips>.Instance.tipsBg.sprite = SingletonMono<tips>.Instance.hongqi[SingletonMono<GameManager>.instance.Index];
        }
        if (SingletonMono<GameManager>.Instance.curLevel == 5 && SingletonMono<GameManager>.instance.Index < SingletonMono<tips>.Instance.xiaoji.Length)
        {
            SingletonMono<tips>.Instance.tipsBg.sprite = SingletonMono<tips>.Instance.xiaoji[SingletonMono<GameManager>.instance.Index];
        }
        if (SingletonMono<GameManager>.Instance.curLevel == 6 && SingletonMono<GameManager>.Instance.Index < SingletonMono<tips>.Instance.Love.Length)
        {
            SingletonMono<tips>.Instance.tipsBg.sprite = SingletonMono<tips>.Instance.Love[SingletonMono<GameManager>.Instance.Index];
        }
        if (SingletonMono<GameManager>.Instance.curLevel == 7 && SingletonMono<GameManager>.Instance.Index < SingletonMono<tips>.Instance.cow.Length)
        {
            SingletonMono<tips>.Instance.tipsBg.sprite = SingletonMono<tips>.Instance.cow[SingletonMono<GameManager>.Instance.Index];
        }
        if (SingletonMono<GameManager>.Instance.curLevel == 8 && SingletonMono<GameManager>.Instance.Index < SingletonMono<tips>.Instance.lu.Length)
        {
            SingletonMono<tips>.Instance.tipsBg.sprite = SingletonMono<tips>.Instance.lu[SingletonMono<GameManager>.Instance.Index];
        }
        if (SingletonMono<GameManager>.Instance.curLevel == 9 && SingletonMono<GameManager>.Instance.Index < SingletonMono<tips>.Instance.rabbit.Length)
        {
            SingletonMono<tips>.Instance.tipsBg.sprite = SingletonMono<tips>.Instance.rabbit[SingletonMono<GameManager>.Instance.Index];
        }
        if (SingletonMono<GameManager>.Instance.curLevel == 10 && SingletonMono<GameManager>.Instance.Index < SingletonMono<tips>.Instance.redCow.Length)
        {
            SingletonMono<tips>.Instance.tipsBg.sprite = SingletonMono<tips>.Instance.redCow[SingletonMono<GameManager>.Instance.Index];
        }
        if (SingletonMono<GameManager>.Instance.curLevel == 11 && SingletonMono<GameManager>.Instance.Index < SingletonMono<tips>.Instance.blueCow.Length)
        {
            SingletonMono<tips>.Instance.tipsBg.sprite = SingletonMono<tips>.Instance.blueCow[SingletonMono<GameManager>.Instance.Index];
        }
        if (SingletonMono<GameManager>.Instance.curLevel == 12 && SingletonMono<GameManager>.Instance.Index < SingletonMono<tips>.Instance.wuGui.Length)
        {
            SingletonMono<tips>.Instance.tipsBg.sprite = SingletonMono<tips>.Instance.wuGui[SingletonMono<GameManager>.Instance.Index];
        }
        // All work is done before this single yield, so the coroutine finishes one frame later.
        yield return null;
    }
}
