/*
 * Loads each level's hint sprites from Resources in Start, then shows the first sprite of the
 * current level on the tipBg Image. Each array is filled in index order from files numbered from
 * 1, and the zero padding differs from folder to folder. As a SingletonMono it registers itself in
 * Awake, and GameManager.curLevel picks which array is shown.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// script for tips
/// </summary>
public class tips : SingletonMono<tips>
{
    public Image tipsBg;                    //图片的游戏对象
    /// <summary>
    /// The loops below use each array's Length, so these initial sizes set how many files are
    /// loaded; a size saved in the Inspector replaces them.
    /// </summary>
    public Sprite[] airPlane = new Sprite[9]; ///飞机(9)
    public Sprite[] xiaoma = new Sprite[10];  //小马(10)
    public Sprite[] piano = new Sprite[36];   ///钢琴(36)
    public Sprite[] caomei = new Sprite[9];  ///草莓(9)
    public Sprite[] hongqi = new Sprite[26];   ///城堡(26)
    public Sprite[] xiaoji = new Sprite[10];   ///小鸡(10)
    public Sprite[] Love = new Sprite[13];       //"Love"(13)
    public Sprite[] cow = new Sprite[11];       //牛(11)
    public Sprite[] lu = new Sprite[13];     //鹿
    public Sprite[] rabbit = new Sprite[9];     //兔子(9)
    public Sprite[] redCow = new Sprite[16];     //红牛(16)
    public Sprite[] blueCow = new Sprite[17];     //蓝牛(17)
    public Sprite[] wuGui = new Sprite[7];     //乌龟

    public override void Awake()
    {
        // Stores this component as the shared tips instance in Awake, before Start runs.
        base.Awake();

    }


    void Start()
    {
        // Must be a direct child named tipBg; if it is missing, GetComponent is called on null and
        // Start stops here.
        tipsBg = transform.Find("tipBg").GetComponent<Image>();

        for (int i = 0; i < airPlane.Length; i++)
        {
            // i starts at 0, so i + 1 loads "airPlane/feiji_01" through "airPlane/feiji_09"; a
            // tenth slot would build "feiji_010".
            airPlane[i] = Resources.Load("airPlane/feiji_0" + (i + 1), typeof(Sprite)) as Sprite;
        }
        for (int i = 0; i < caomei.Length; i++)
        {
            caomei[i] = Resources.Load("caomei/caomei_0" + (i + 1), typeof(Sprite)) as Sprite;

        }
        for (int i = 0; i < xiaoma.Length; i++)
        {
            // For i = 9 this builds "xiaoma/xiaolu_010", and the branch below reloads that slot
            // from "xiaoma/xiaolu_10"; Resources.Load yields null for a path it cannot find.
            xiaoma[i] = Resources.Load("xiaoma/xiaolu_0" + (i + 1), typeof(Sprite)) as Sprite;
            if (i == 9)
            {
                xiaoma[i] = Resources.Load("xiaoma/xiaolu_" + (i + 1), typeof(Sprite)) as Sprite;
            }
        }
        for (int i = 0; i < xiaoji.Length; i++)
        {
            // No zero padding here, so the paths run from "xiaoji/xiaoji_1" to "xiaoji/xiaoji_10".
            xiaoji[i] = Resources.Load("xiaoji/xiaoji_" + (i + 1), typeof(Sprite)) as Sprite;
            if (i == 9)
            {
                xiaoji[i] = Resources.Load("xiaoji/xiaoji_" + (i + 1), typeof(Sprite)) as Sprite;
            }
        }
        // Counts from 1 and stores at i - 1, padding numbers under 10 with a 0; i = 7 loads
        // "piano/gangqin_07" into slot 6, and i = 36 loads "piano/gangqin_36" into slot 35.
        for (int i = 1; i <= piano.Length; i++)
        {
            if (i < 10)
            {
                piano[i - 1] = Resources.Load("piano/gangqin_0" + i, typeof(Sprite)) as Sprite;
            }
            else
            {
                piano[i - 1] = Resources.Load("piano/gangqin_" + i, typeof(Sprite)) as Sprite;
            }
        }
        for (int i = 1; i <= hongqi.Length; i++)
        {
            if (i < 10)
            {
                hongqi[i - 1] = Resources.Load("hongqi/hongqi_0" + i, typeof(Sprite)) as Sprite;
            }
            else
            {
                hongqi[i - 1] = Resources.Load("hongqi/hongqi_" + i, typeof(Sprite)) as Sprite;
            }
        }
        for (int i = 1; i <= Love.Length; i++)
        {
            if (i < 10)
            {
                // Three-digit numbering: i = 3 gives "Love/Box003" and i = 13 gives "Love/Box013".
                Love[i - 1] = Resources.Load("Love/Box00" + i, typeof(Sprite)) as Sprite;
            }
            else
            {
                Love[i - 1] = Resources.Load("Love/Box0" + i, typeof(Sprite)) as Sprite;
            }
        }

        for (int i = 1; i <= cow.Length; i++)
        {
            if (i < 10)
            {
                // The folder is Cow while the field is cow; i = 4 loads "Cow/niu_04" and i = 11
                // loads "Cow/niu_11".
                cow[i - 1] = Resources.Load("Cow/niu_0" + i, typeof(Sprite)) as Sprite;
            }
            else
            {
                cow[i - 1] = Resources.Load("Cow/niu_" + i, typeof(Sprite)) as Sprite;
            }
        }
        for (int i = 1; i <= lu.Length; i++)
        {
            if (i < 10)
            {
                lu[i - 1] = Resources.Load("lu/lu_0" + i, typeof(Sprite)) as Sprite;
            }
            else
            {
                lu[i - 1] = Resources.Load("lu/lu_" + i, typeof(Sprite)) as Sprite;
            }
        }
        for (int i = 0; i < rabbit.Length; i++)
        {
            // Same pattern as airPlane: "rabbit/rabbit_01" through "rabbit/rabbit_09".
            rabbit[i] = Resources.Load("rabbit/rabbit_0" + (i + 1), typeof(Sprite)) as Sprite;
        }
        for (int i = 1; i <= redCow.Length; i++)
        {
            if (i < 10)
            {
                redCow[i - 1] = Resources.Load("redCow/redCow_0" + i, typeof(Sprite)) as Sprite;
            }
            else
            {
                redCow[i - 1] = Resources.Load("redCow/redCow_" + i, typeof(Sprite)) as Sprite;
            }
        }
        for (int i = 1; i <= blueCow.Length; i++)
        {
            if (i < 10)
            {
                blueCow[i - 1] = Resources.Load("blueCow/blueCow_0" + i, typeof(Sprite)) as Sprite;
            }
            else
            {
                blueCow[i - 1] = Resources.Load("blueCow/blueCow_" + i, typeof(Sprite)) as Sprite;
            }
        }
        for (int i = 0; i < wuGui.Length; i++)
        {
            // Seven files, "wuGui/wugui_01" through "wuGui/wugui_07".
            wuGui[i] = Resources.Load("wuGui/wugui_0" + (i + 1), typeof(Sprite)) as Sprite;
        }
        // Called last, so every array is filled before the first sprite is read.
        showTips();
    }

    void Update()
    {

    }

    //前提：当前进入哪一张图片
    public void showTips()
    {
        // Shows only element 0 of the level's array; if that file failed to load the sprite
        // becomes null, and an unmatched curLevel leaves the current sprite in place.
        switch (SingletonMono<GameManager>.Instance.curLevel)
        {
            case 0:
                tipsBg.sprite = airPlane[0];
                break;
            case 1:
                tipsBg.sprite = xiaoma[0];
                break;
            case 2:
                tipsBg.sprite = caomei[0];
                break;
            case 3:
                tipsBg.sprite = piano[0];
                break;
            case 4:
                tipsBg.sprite = hongqi[0];
                break;
            case 5:
                tipsBg.sprite = xiaoji[0];
                break;
            case 6:
                tipsBg.sprite = Love[0];
                break;
            case 7:
                tipsBg.sprite = cow[0];
                break;
            case 8:
                tipsBg.sprite = lu[0];
                break;
            case 9:
                tipsBg.sprite = rabbit[0];
                break;
            case 10:
                tipsBg.sprite = redCow[0];
                break;
            case 11:
                tipsBg.sprite = blueCow[0];
                break;
            case 12:
                tipsBg.sprite = wuGui[0];
                break;
            default:
                break;
        }
    }
}
