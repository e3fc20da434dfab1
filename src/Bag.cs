/*
 * Drives the bag-opening animation by hand: while the mouse is held, Update scrubs clip "Take 001"
 * forward. When progress reaches 1, it plays a drop sound and flags GameManager. If kouzi is
 * active, it also starts the game: it sets PlayerPrefs "Count" to 8, shows the time tips and the
 * tip image, and hides the bag.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
public class Bag : MonoBehaviour
{
    float speedCount = 0;
    Animator animator;
    Transform kouzi;
    Transform koudai;
    public GameObject TimeTips;

    public bool IsStart = false;
    void Start()
    {
        animator = GetComponent<Animator>();
        SingletonMono<GameManager>.instance.Index = 0;
        // Zero speed stops the animator from advancing on its own, so speedCount alone sets the
        // frame.
        animator.speed = 0;
        kouzi = transform.Find("kouzi");
        koudai = transform.parent;
    }

    /// <summary>
    /// Returns true when a raycast at the mouse position hits any EventSystem UI element.
    /// </summary>
    bool CheckGuiRaycastObjects()
    {
        PointerEventData eventData = new PointerEventData(EventSystem.current);
        eventData.pressPosition = Input.mousePosition;
        eventData.position = Input.mousePosition;

        List<RaycastResult> list = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventData, list);
        return list.Count > 0;
    }


    // Update is called once per frame
    void Update()
    {



        if (Input.GetMouseButton(0))
        {

            animator.Play("Take 001", 0, speedCount);
            // Progress is counted per frame, so 200 held frames reach 1 whatever the frame rate.
            speedCount += 0.005f;
        }

        if (speedCount >= 1)
        {
            SingletonMono<SoundManager>.Instance.playEffect(SoundPath.drops);
            SingletonMono<GameManager>.Instance.isCanShowMainCamera = true;
            if (kouzi.gameObject.activeInHierarchy)
            {
                print("开始游戏");
                PlayerPrefs.SetInt("Count", 8);
                TimeTips.SetActive(true);
                IsStart = true;


                SingletonMono<mainUi>.Instance.hideBagTip();

                SingletonMono<mainUi>.Instance.showTipImage();
                // koudai is this object's parent, so hiding it also stops this Update and the
                // start branch runs once.
                koudai.gameObject.SetActive(false);

            }

        }
    }
}
