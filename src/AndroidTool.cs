/*
 * Bridges Unity to the Android activity through JNI as a lazily created singleton that survives
 * scene loads. Awake fetches the current activity and fills a dictionary with one empty callback
 * slot per AndroidToolEnum value. CallAdEvent stores a callback in its slot and then runs it at
 * once through Ad1Func and AdSuccessCallBack, with no Java call on that path. YuanSheng, KaiPing,
 * ExitGame, KeFu and MoreGame each call the activity method of the same name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AndroidTool : MonoBehaviour
{
    public delegate void AdCallBack();

    #region 属性及引用

    /// <summary>
    /// Name given to the GameObject that the single getter creates on first access.
    /// </summary>
    private static string objName = "AndroidObj"; //对象名
    private static string gameVideo1 = "GameVideo1";//游戏视频播放1
    private static string yuanSheng = "YuanSheng";//原生广告
    private static string kaiPing = "KaiPing";//开屏广告
    private static string exitGame = "ExitGame";//退出游戏

    private static AndroidTool _single;
    private AndroidJavaClass jc;
    private AndroidJavaObject jo;

    /// <summary>
    /// Keyed by the integer value of AndroidToolEnum; a key outside the enum throws
    /// KeyNotFoundException on lookup.
    /// </summary>
    Dictionary<int, Delegate> actions;
    public static AndroidTool single
    {
        get
        {
            if (_single == null)
            {
                GameObject obj = new GameObject(objName);
                _single = obj.AddComponent<AndroidTool>();
                // Keeps the object and its callbacks alive across scene loads.
                DontDestroyOnLoad(obj);
            }
            return _single;
        }
    }
    #endregion


    private string evaluating = "EVALUATING";

    #region 生命周期

    void Awake()
    {
        //初始化回调函数
        actions = new Dictionary<int, Delegate>();
        foreach (int i in Enum.GetValues(typeof(AndroidToolEnum)))
        {
            actions.Add(i, null);
        }
        //获取androidjni的主对象
        jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        // Every Java call goes through jo, so those methods need Awake to have run first.
        jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
    }


    #endregion


    #region api


    /// <summary>
    /// 打开广告
    /// </summary>
    /// <param name="type">广告类型</param>
    /// <param name="callBack">回调函数</param>
    public void CallAdEvent(AndroidToolEnum type, AdCallBack callBack)
    {
        // Assignment replaces any callback already stored for this type rather than adding to it.
        actions[(int)type] = callBack;
        Ad1Func(type);
    }

    /// <summary>
    /// 获取广告1对象
    /// </summary>
    /// <param name="i"></param>
    void Ad1Func(AndroidToolEnum i = AndroidToolEnum.None)
    {
        int index = (int)i;
        // The value goes through a string, e.g. enum value 3 becomes "3" and is parsed back to 3.
        AdSuccessCallBack(index.ToString());
    }



    /// <summary>
    /// 原声
    /// </summary>
    public void YuanSheng()
    {
        jo.Call(yuanSheng);
    }


    /// <summary>
    /// 开屏
    /// </summary>
    public void KaiPing()
    {
        jo.Call(kaiPing);
    }


    public void ExitGame()
    {
        Debug.Log("退出游戏");
        jo.Call(exitGame);
    }

    //客服
    public void KeFu()
    {
        Debug.Log("Kefu");
        jo.Call("KeFu");
    }

    //更多游戏
    public void MoreGame()
    {
        Debug.Log("MoreGame");
        jo.Call("MoreGame");
    }

    /// <summary>
    /// 回调函数
    /// </summary>
    /// <param name="iStr"></param>
    private void AdSuccessCallBack(string iStr = "0")
    {
        // int.Parse throws FormatException for non-numeric text.
        int i = int.Parse(iStr);
        if (actions[i] == null)
        {
            throw new Exception(string.Format("此委托没有数据{0}", (AndroidToolEnum)i));
        }
        ((AdCallBack)actions[i])();
    }

    /// <summary>
    /// 移除回调函数
    /// </summary>
    /// <param name="type">广告类型</param>
    /// <param name="callBack">回调函数</param>
    public void RemoveEvent(AndroidToolEnum type, AdCallBack callBack)
    {
        // Removes the last matching callback; if it was the only one, the slot becomes null and a
        // later AdSuccessCallBack for this type throws.
        actions[(int)type] = (AdCallBack)actions[(int)type] - callBack;
    }
    #endregion
}
