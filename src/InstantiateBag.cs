/*
 * Spawns the prefab loaded in Start when an animation event calls animatorEvent, and plays a drop
 * sound. Two seconds later it loads the Main scene and hides the GameManager box camera. The
 * spawned copy and this object are destroyed three seconds after the event.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class InstantiateBag : MonoBehaviour
{
    GameObject preBag;

    GameObject title;
    void Start()
    {
        preBag = Resources.Load<GameObject>("daiziPrefab");
        title = GameObject.Find("xxxx").gameObject;
        title.SetActive(false);
    }

    #region  生成带子预制件的函数
    public void animatorEvent()
    {
        GameObject bag = Instantiate(preBag);
        bag.transform.position -= new Vector3(0, 0, 0.15f);

        SingletonMono<SoundManager>.Instance.playEffect(SoundPath.drops);
        StartCoroutine(loadScene());

        Destroy(bag, 3);
        Destroy(gameObject, 3);
    }
    #endregion

    IEnumerator loadScene()
    {
        yield return new WaitForSeconds(2.0f);
        SceneLoader.Instance.loadScene("Main", null);
        SingletonMono<GameManager>.Instance.hideboxCamera();
    }
}
