/*
 * Drives the win panel. Start finds the close, next-level and home buttons by child path, wires
 * each to its handler, and looks up two objects under MenuCanvas that homeEvent shows again. Level
 * progress goes to PlayerPrefs under the key curLevel + 2, set to 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class gameWin : MonoBehaviour
{
    Button close;
    Button nextLevel;

    GameObject title;
    GameObject btnSetting;
    Button home;
    void Start()
    {
        close =transform.Find("Image/close").GetComponent<Button>();
        nextLevel = transform.Find("nextLevel").GetComponent< Button>();
        home = transform.Find("home").GetComponent<Button>();
        close.onClick.AddListener(() =>
        {
            closeEvent();
        });
        nextLevel.onClick.AddListener(() =>
        {
            nextLevelEvent();
        });
        home.onClick.AddListener(() =>
        {
            homeEvent();
        });
        // GameObject.Find returns only active objects, so MenuCanvas must be active when this
        // Start runs.
        title = GameObject.Find("MenuCanvas").transform.Find("xxxx").gameObject;
        btnSetting = GameObject.Find("MenuCanvas").transform.Find("btnSetting").gameObject;
    }

    public void closeEvent()
    {
        SingletonMono<SoundManager>.Instance.playEffect(SoundPath.Button);
        gameObject.SetActive(false);
    }

    public void nextLevelEvent()
    {
        // The key is the level number plus 2 as a string. For example, at curLevel 4 the key is
        // "6".
        PlayerPrefs.SetInt("" + (SingletonMono<GameManager>.Instance.curLevel + 2), 1);
        if (PlayerPrefs.GetInt("" + (SingletonMono<GameManager>.Instance.curLevel + 2)) == 1)
        {
            // Thirteen levels, 0 to 12: after the last comes the first again.
            SingletonMono<GameManager>.Instance.curLevel = (SingletonMono<GameManager>.Instance.curLevel + 1) % 13;
            SingletonMono<GameManager>.Instance.isGameOver = false;
            // GameManager survives scene loads, so Main starts again with the new curLevel and
            // isGameOver cleared.
            SceneLoader.Instance.loadScene("Main", null);
        }
        else
        {
            SingletonMono<SoundManager>.Instance.playEffect(SoundPath.Button);
            SingletonMono<GameManager>.Instance.isCanUpdate = true;
        }
        AndroidTool.single.YuanSheng();
    }

    public void homeEvent()
    {
        AndroidTool.single.YuanSheng();
        SingletonMono<SoundManager>.Instance.playEffect(SoundPath.Button);
        SceneLoader.Instance.loadScene("Menu", null);
        title.SetActive(true);
        btnSetting.SetActive(true);
        // The same key as in nextLevelEvent is written when leaving to the menu.
        PlayerPrefs.SetInt("" + (SingletonMono<GameManager>.Instance.curLevel + 2), 1);
    }
}
