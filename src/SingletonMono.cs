/*
 * Keeps a static reference to a MonoBehaviour, one per closed type T, and sets it in Awake; in the
 * Menu scene a second copy destroys its own GameObject instead.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public abstract class SingletonMono<T> :MonoBehaviour where T : class
{

    public static T instance;

    /// <summary>
    /// 给外提供 instance
    /// </summary>
    public static T Instance
    {
        get { return instance; }
    }
    public virtual void Awake()
    {
        if (instance != null && SceneManager.GetActiveScene().name == "Menu")
        {
            Destroy(gameObject);
        }
        else
        {
            // Outside the Menu scene, a newer component replaces the stored reference.
            instance = this as T;
        }
    }
}
