/*
 * Game-screen UI singleton. It shows and hides panels, runs a loading bar followed by a 30-second
 * countdown, and freezes play by setting Time.timeScale to 0. It also calls methods on the current
 * Android activity for ads, videos and count refills. Update checks every frame whether the stored
 * "Count" preference has reached 0, and if so holds the game paused with the Count panel up;
 * AddCount resets the value to 8. ConTinue and ConTinueTime refill the timer and restart the
 * loading bar, and the bar's completion resumes the countdown.
 */
using UnityEngine;
using UnityEngine.UI;

public class mainUi : SingletonMono<mainUi>
{

    private Button m_return;
    public Transform m_Bagtip;
    public Transform m_overTip;
    public Transform tipsImage;
    public Transform gameWin;
    void Start()
    {
        joystick = transform.Find("joystick");
        gameWin = transform.Find("GameWin");
        m_return = transform.Find("return").GetComponent<Button>();
        m_return.onClick.AddListener(returnEvent);
        // GameObject.Find sees only active objects, so MenuCanvas must be active when Start runs.
        // The Transform.Find after it can still reach an inactive child.
        title = GameObject.Find("MenuCanvas").transform.Find("xxxx").gameObject;
    }

    private Transform joystick;
    private GameObject title;

    public void Pause() {
        Continue.SetActive(true);
        // With timeScale at 0, Time.deltaTime is 0, so the countdown in Update halts while paused.
        // The loading bar is counted per frame and still advances.
        Time.timeScale = 0;
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            jo.Call("ChaPing");
        }
    }

    public void Resume() {
        Continue.SetActive(false);
        Time.timeScale = 1;
    }

    public void AddCount() {
        Count.SetActive(false);
        PlayerPrefs.SetInt("Count",8);
        Time.timeScale = 1;
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            jo.Call("AddCount");
        }
    }

    // Update is called once per frame
    void Update()
    {
        // A missing "Count" key reads as 8, so only a stored 0 triggers this. The check repeats
        // every frame, so Resume alone cannot unfreeze time while the count is 0.
        if (PlayerPrefs.GetInt("Count", 8) == 0)
        {
            Count.SetActive(true);
            Time.timeScale = 0;
        }
        if (IsJiazai)
        {
            // The bar moves 0.01 per frame, so it fills in 100 frames whatever the frame time,
            // about 1.7 s at 60 fps.
            slider.value += 0.01f;
            if (slider.value >= 1)
            {
                IsJiShi = true;
                TimeText.transform.parent.gameObject.SetActive(true);
                TimeTips.SetActive(false);
                JiaZaibg.SetActive(false);
                slider.value = 0;
                IsJiazai = false;
            }
        }
        if (IsJiShi)
        {
            // JiShi gathers elapsed seconds. Each time it reaches 1, one second is taken from
            // AllTime and any surplus beyond the second is dropped.
            JiShi += Time.deltaTime;
            if (JiShi >= 1)
            {
                // The count stops at zero until ConTinue or ConTinueTime refills it.
                if (AllTime > 0)
                {
                    AllTime--;
                }
                // AllTime is a float printed without padding, so 30 shows as "00:30" but 5 shows
                // as "00:5".
                TimeText.text = "00:" + AllTime;
                JiShi = 0;
            }
            if(AllTime <= 0)
            {
                TimeExhaustion.SetActive(true);
            }
        }
    }

    public GameObject TimeTips;
    public GameObject TimeExhaustion;
    public Text TimeText;
    private float JiShi;
    /// <summary>
    /// Starts at 31 so the first tick shows 30.
    /// </summary>
    private float AllTime = 31;
    public Slider slider;
    public GameObject JiaZaibg;
    private bool IsJiazai;
    public bool IsJiShi = true;
    public GameObject Continue;
    public GameObject Count;

    /// <summary>
    /// Refills the timer and restarts the loading bar, and the countdown runs again once the bar
    /// fills. ConTinueTime does the same and also asks the Android activity to play a video.
    /// </summary>
    public void ConTinue()
    {
        AllTime = 31;
        TimeExhaustion.SetActive(false);
        JiaZaibg.SetActive(true);
        IsJiazai = true;
    }

    public void ConTinueTime()
    {
        AllTime = 31;
        TimeExhaustion.SetActive(false);
        JiaZaibg.SetActive(true);
        IsJiazai = true;
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            jo.Call("TimeVideo");
        }
    }

    public void returnEvent()
    {
        // The menu's title and settings button are shown again before the Menu scene loads.
        title.SetActive(true);
        SingletonMono<SoundManager>.Instance.playEffect(SoundPath.Button);
        SingletonMono<menuStart>.Instance.btnSetting.gameObject.SetActive(true);
        hideoverTip();
        SceneLoader.Instance.loadScene("Menu", null);
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            jo.Call("FullScreenVideo");
        }
    }

    public void showTipImage()
    {
        tipsImage.gameObject.SetActive(true);
    }

    public void hideTipImage()
    {
        tipsImage.gameObject.SetActive(false);
    }

    public void showJoystick()
    {
        joystick.gameObject.SetActive(true);
    }

    public void hideJoystick()
    {
        joystick.gameObject.SetActive(false);
    }

    public void showBagTip()
    {
        m_Bagtip.gameObject.SetActive(true);
    }

    public void hideBagTip()
    {
        m_Bagtip.gameObject.SetActive(false);
    }

    public void showoverTip()
    {
        m_overTip.gameObject.SetActive(true);
    }

    public void hideoverTip()
    {
        m_overTip.gameObject.SetActive(false);
    }
}
