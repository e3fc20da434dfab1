using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 游戏管理类
/// </summary>
public class GameManager : SingletonMono<GameManager>
{
    #region 相关变量声明
    /// <summary>
    /// 临时物体
    /// </summary>
    public GameObject m_Player;

    /// <summary>
    /// 当前物体序数
    /// </summary>
    public int Index;

    /// <summary>
    /// 旋转
    /// </summary>
    public bool canRotate;

    public GameObject chengbao27;

    /// <summary>
    /// 关卡顺序: 5 when not set in the Inspector. gameWin advances it by one per level, and block
    /// uses it to pick the tag array.
    /// </summary>
    public int curLevel = 5;
    #endregion

    /// <summary>
    /// 开始小屋摄像机
    /// </summary>
    public Transform boxCamera;

    public Transform instantiateBox;
    public Camera mainCamera;
    public bool isCanslide;
    public bool iscanInstantiate;
    public bool isCanShowMainCamera;
    public bool isCanSetRay;
    /// <summary>
    /// Turned off by block on each wrong tap and turned back on by setRotate. While it is off,
    /// further wrong taps are not counted.
    /// </summary>
    public bool isCanloseRotate;

    public bool isCanMoveCamera = true;

    private enum feiji
    {
        feiji_01 = 0
    }
    public bool isGameOver;

    public bool isCanUpdate;

    public override void Awake()
    {
        base.Awake();
        // Kept across scene loads, so curLevel, Index and the input flags carry over from Menu to
        // Main.
        DontDestroyOnLoad(this);//过场景的时候不会摧毁

    }

    void Start()
    {
        isCanMoveCamera = true;
        // These children are looked up only when the game starts in the Menu scene. Starting
        // anywhere else leaves them as set in the Inspector, and the show and hide methods need
        // them to be non-null.
        if (SceneManager.GetActiveScene().name == "Menu")
        {
            boxCamera = transform.Find("TwoCamera");
            //小屋的显示
            instantiateBox = transform.Find("instantiateBox");
        }
    }

    void Update()
    {
        
    }

    /// <summary>
    /// 显示小屋摄像机
    /// </summary>
    public void showboxCamera()
    {
        boxCamera.gameObject.SetActive(true);
    }

    /// <summary>
    /// 隐藏小屋摄像机
    /// </summary>
    public void hideboxCamera()
    {
        boxCamera.gameObject.SetActive(false);
    }

    /// <summary>
    /// 显示小屋
    /// </summary>
    public void showInstantiatebox()
    {
        instantiateBox.gameObject.SetActive(true);
    }

    /// <summary>
    /// 隐藏小屋
    /// </summary>
    public void hideInstantiatebox()
    {
        instantiateBox.gameObject.SetActive(false);
    }

    public Material nullMaterial;//透明材质
    public void gameComplate()
    {
    }
}
