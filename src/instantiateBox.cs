/*
 * Spawns the current level's box and runs the cut that opens it. Update starts createBox once
 * GameManager raises iscanInstantiate while canStart is set, and clears both flags. The coroutine
 * waits a second, instantiates the level's prefab, slides it to two fixed points, then shows
 * menuStart's tips image. While that image is active, holding the primary mouse button shows the
 * knife, scrubs its animation and moves it until it passes a z limit. The knife is then reset, the
 * box's Animator is enabled, and canStart is set again for the next box.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;

public class instantiateBox : MonoBehaviour
{
    /// <summary>
    /// Gate that, together with GameManager.iscanInstantiate, lets Update start one createBox. It
    /// is cleared when the coroutine starts and set again after the knife finishes.
    /// </summary>
    private bool canStart = true;
    private Animator kinfeAni;
    private GameObject preBoxairPlane;
    private GameObject preBoxxiaolu;
    private GameObject preBoxcaomei;
    private GameObject preBoxPiano;
    private GameObject preBoxCastle;
    private GameObject preBoxChick;
    private GameObject preBoxLove;
    private GameObject preBoxCow;
    private GameObject preBoxlu;
    private GameObject preBoxRabbit;
    private GameObject preBoxRedCow;
    private GameObject preBoxBlueCow;
    private GameObject preBoxwuGui;

    /// <summary>
    /// World points on the box's path: it first moves to firstTarget, then drops 0.51 units to
    /// twoTarget.
    /// </summary>
    Vector3 firstTarget;
    Vector3 twoTarget;

    // Start is called before the first frame update
    void Start()
    {
        target = Vector3.zero;
        Knife = transform.Find("knife");
        animator = Knife.GetComponent<Animator>();
        // Resources.Load returns null when no asset under Resources has the given name, so a
        // missing prefab shows up only when its level is instantiated.
        preBoxairPlane = Resources.Load<GameObject>("boxairPlane");
        preBoxxiaolu = Resources.Load<GameObject>("boxxiaolu");
        preBoxcaomei = Resources.Load<GameObject>("boxcaomei");
        preBoxPiano = Resources.Load<GameObject>("boxPiano");
        preBoxCastle = Resources.Load<GameObject>("boxCastle");
        preBoxChick = Resources.Load<GameObject>("boxChick");
        preBoxLove = Resources.Load<GameObject>("boxLove");
        preBoxCow = Resources.Load<GameObject>("boxCow");
        preBoxlu = Resources.Load<GameObject>("boxlu");
        preBoxRabbit = Resources.Load<GameObject>("boxRabbit");
        preBoxRedCow = Resources.Load<GameObject>("boxRedCow");
        preBoxBlueCow = Resources.Load<GameObject>("boxBlueCow");
        preBoxwuGui = Resources.Load<GameObject>("boxWugui");
        firstTarget = new Vector3(-4.369f, 0.4f, -1.822f);
        twoTarget = new Vector3(-4.369f, -0.11f, -1.822f);
        knifeTransform = Knife.transform;
        // World position of the knife at start, restored after each cut so the next cut begins
        // from the same place.
        X = knifeTransform.position.x;
        Y = knifeTransform.position.y;
        Z = knifeTransform.position.z;
    }

    /// <summary>
    /// Reports whether any UI element lies under the mouse pointer. It raycasts a pointer event at
    /// Input.mousePosition through every raycaster of the current EventSystem.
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
        if (SingletonMono<GameManager>.Instance.iscanInstantiate == true && canStart == true)
        {
            StartCoroutine(createBox());
            // Both flags are cleared at once so the next frame does not start a second coroutine.
            SingletonMono<GameManager>.Instance.iscanInstantiate = false;
            canStart = false;
        }
        if (SingletonMono<menuStart>.Instance.m_tipsImage != null)
        {
            if (SingletonMono<menuStart>.Instance.m_tipsImage.gameObject.activeInHierarchy)
            {
                if (Input.GetMouseButton(0))
                {
                    Knife.gameObject.SetActive(true);
                    // Passing speedCount as normalized time scrubs the clip. speedCount grows by
                    // 0.02 per frame, so one pass takes 50 frames of holding, and the snip sound
                    // plays each time it wraps to 0.
                    animator.Play("Take 001", 0, speedCount);
                    speedCount += 0.02f;
                    if (speedCount >= 1)
                    {
                        SingletonMono<SoundManager>.Instance.playEffect(SoundPath.snip);
                        speedCount = 0;
                    }

                    // Translate works in the knife's local space by default, moving it 0.2 units
                    // per second along its -z, while the end check below uses world z.
                    Knife.transform.Translate(new Vector3(0, 0, -0.2f) * Time.deltaTime);
                    if (Knife.transform.position.z < -2.4f)
                    {
                        Knife.transform.position = new Vector3(X, Y, Z);
                        Knife.gameObject.SetActive(false);

                        // Enabling the box's Animator only here means the box plays its opening
                        // only after the cut is complete.
                        box.GetComponent<Animator>().enabled = true;

                        canStart = true;
                        SingletonMono<menuStart>.Instance.m_tipsImage.gameObject.SetActive(false);
                    }
                }
            }
        }
    }
    private Vector3 target;
    private Transform Knife;
    private GameObject box;
    private float X;
    private float Y;
    private float Z;
    private float speedCount;
    private Animator animator;

    public IEnumerator createBox()
    {
        Debug.Log("zzz生成盒子");
        yield return new WaitForSeconds(1);
        InstantiateBox();
        // The box starts at this spawner's position and becomes its child. The moves below set its
        // world position directly.
        box.transform.position = transform.position;
        box.transform.SetParent(transform);
        // MoveTowards returns the exact target once it is within one step, so each loop ends on
        // arrival. The 0.51-unit drop at 3 units per second takes about 0.17 s.
        while (box.transform.position != firstTarget)
        {
            box.transform.position = Vector3.MoveTowards(box.transform.position, firstTarget, 2 * Time.deltaTime);
            yield return null;
        }

        if (box.transform.position == firstTarget)
        {
            while (box.transform.position != twoTarget)
            {
                box.transform.position = Vector3.MoveTowards(box.transform.position, twoTarget, 3 * Time.deltaTime);
                yield return null;
            }
        }
        if (box.transform.position == twoTarget)
        {
            SingletonMono<SoundManager>.Instance.playEffect(SoundPath.selectBox);
            SingletonMono<menuStart>.Instance.m_tipsImage.gameObject.SetActive(true);
            // GameObject.Find returns only active objects, so twoCamera stays null unless
            // TwoCamera is active when the box lands.
            twoCamera = GameObject.Find("TwoCamera");
            canMoveTwoCamera = true;
            SingletonMono<GameManager>.Instance.isCanslide = true;
        }
        else
        {
            SingletonMono<GameManager>.Instance.isCanslide = false;
            SingletonMono<menuStart>.Instance.m_tipsImage.gameObject.SetActive(false);
        }
    }


    private bool canMoveTwoCamera = false;
    private GameObject twoCamera;
    private Transform knifeTransform;
    public void InstantiateBox()
    {
        // Levels 0 to 12 map to the thirteen prefabs loaded in Start. Any other value matches no
        // case, and box keeps its previous value.
        switch (SingletonMono<GameManager>.Instance.curLevel)
        {
            case 0:
                box = Instantiate(preBoxairPlane);
                break;
            case 1:
                box = Instantiate(preBoxxiaolu);
                break;
            case 2:
                box = Instantiate(preBoxcaomei);
                break;
            case 3:
                box = Instantiate(preBoxPiano);
                break;
            case 4:
                box = Instantiate(preBoxCastle);
                break;
            case 5:
                box = Instantiate(preBoxChick);
                break;
            case 6:
                box = Instantiate(preBoxLove);
                break;
            case 7:
                box = Instantiate(preBoxCow);
                break;
            case 8:
                box = Instantiate(preBoxlu);
                break;
            case 9:
                box = Instantiate(preBoxRabbit);
                break;
            case 10:
                box = Instantiate(preBoxRedCow);
                break;
            case 11:
                box = Instantiate(preBoxBlueCow);
                break;
            case 12:
                box = Instantiate(preBoxwuGui);
                break;
        }
    }
}
