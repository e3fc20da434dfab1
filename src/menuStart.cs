/*
 * Menu singleton that survives scene loads. Start looks up its child controls, sets the music bar
 * to 0.4 and wires the buttons, and Update copies the bar's value into SoundManager.VolumBg every
 * frame. The start button opens the box camera and sets GameManager.iscanInstantiate, which the
 * box spawner reads to bring in a box. m_tipsImage, found here, is the image that spawner shows
 * and hides around the cut. The remaining methods forward to AndroidTool.
 */
using UnityEngine;
using UnityEngine.UI;

public class menuStart : SingletonMono<menuStart>
{
    public Transform m_levels;
    public Button m_Start;
    public Transform m_tipsImage;
    public Button quit;
    Button oneLevel, twoLevel;
    public Button btnSetting;
    Transform settingPanel;
    Button closeSettingPanel;
    Scrollbar m_Scrollbar;
    float JSTime;
    float AllTime = 60;

    // Use this for initialization
    public override void Awake()
    {
        base.Awake();
        // DontDestroyOnLoad on a component keeps its whole GameObject across scene loads, and that
        // object must be a root object.
        DontDestroyOnLoad(this);
    }
    public void Start()
    {

        // These lookups replace any Inspector references in the public fields, so the child names
        // must match.
        m_Start = transform.Find("start").GetComponent<Button>();
        btnSetting = transform.Find("btnSetting").GetComponent<Button>();
        settingPanel = transform.Find("setting");
        closeSettingPanel = transform.Find("setting/Close").GetComponent<Button>();
        m_Scrollbar = transform.Find("setting/musicVolume").GetComponent<Scrollbar>();
        m_levels = transform.Find("Levels");
        m_tipsImage = transform.Find("menuPanel/Image");
        m_Scrollbar.value = 0.4f;
        // The settings button runs settingEvent, which already plays the click sound, and then
        // calls ChaPing on the Android activity.
        btnSetting.onClick.AddListener(()=>{ settingEvent();
            Debug.Log("111");
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("ChaPing");
            }
        });
        closeSettingPanel.onClick.AddListener(()=>{ hideSettingPanel(); });
        // The start button brings the box of curLevel.
        m_Start.onClick.AddListener(()=>{
            SingletonMono<SoundManager>.Instance.playEffect(SoundPath.Button);
            SingletonMono<GameManager>.Instance.showboxCamera();
            SingletonMono<GameManager>.Instance.isGameOver = false;
            SingletonMono<GameManager>.Instance.iscanInstantiate = true;
        });
        AndroidTool.single.KaiPing();
    }
    public void Update()
    {
        // This runs every frame, so the bar is the only source of background volume: any value set
        // on VolumBg elsewhere is overwritten by the next frame.
        SingletonMono<SoundManager>.Instance.VolumBg = m_Scrollbar.value;
    }

    public void Quit()
    {
        AndroidTool.single.ExitGame();
    }

    public void settingEvent()
    {
        AndroidTool.single.YuanSheng();
        settingPanel.gameObject.SetActive(true);
        SingletonMono<SoundManager>.Instance.playEffect(SoundPath.Button);
    }

    public void hideSettingPanel()
    {
        settingPanel.gameObject.SetActive(false);
        SingletonMono<SoundManager>.Instance.playEffect(SoundPath.Button);
    }

    public void MoreGame()
    {
        AndroidTool.single.MoreGame();
    }

    public void KeFu()
    {
        AndroidTool.single.KeFu();
    }
}
