/*
 * Shows this piece's mesh with defaultMaterial once the piece has matched GameManager.Index for
 * 2.5 s while the game is running, and hides it after it stops matching. Two countdowns in Update
 * handle the timing.
 */
using DG.Tweening;
using UnityEngine;

public class siwtchMaterial : MonoBehaviour
{
    //物体的材质
    public Material defaultMaterial;
    private Material olderMaterial;
    private bool color;
   

    public int id;//拖动图片
    private MeshRenderer mesh;

    private float time=2.5f;
    private float defaultTime = 2.5f;
    void Start()
    {
        olderMaterial = GetComponent<MeshRenderer>().material;
        mesh = GetComponent<MeshRenderer>();
    }

    void Update()
    {
        if (id == SingletonMono<GameManager>.Instance.Index && !SingletonMono<GameManager>.Instance.isGameOver)
        {
            if (defaultTime >= 0)
            {
                defaultTime -= Time.deltaTime;
            }
            else
            {              
                mesh.enabled = true;
                switchMaterial();
            }
        }
        else
        {

            // time is reset only after it reaches zero, so the mesh disappears between 0 and 2.5 s
            // after the piece stops matching.
            time -= Time.deltaTime;
            defaultTime = 2.5f;
            if (time <= 0)
            {
                mesh.enabled = false;
                time = 2.5f;
            }
        }
    }

    public void switchMaterial()
    {
        GetComponent<MeshRenderer>().material = defaultMaterial;
    }
}
