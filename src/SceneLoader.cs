using UnityEngine.Events;
using UnityEngine.SceneManagement;

/// <summary>
/// 场景加载
/// </summary>
public class SceneLoader
{
    private static SceneLoader instance;

    public static SceneLoader Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new SceneLoader();
            }
            return instance;
        }
    }

    /// <summary>
    /// Loads the scene, then calls callback when there is one.
    /// </summary>
    public void loadScene(string sceneName, UnityAction callback)
    {
        SceneManager.LoadScene(sceneName);
        if (callback != null)
        {
            callback();
        }
    }
}
