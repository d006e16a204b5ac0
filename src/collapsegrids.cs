/*
 * Breaks one ground tile when the player enters its trigger, either by physics or by a position
 * curve, as chosen by MyChoise. The component disables itself in Start, so Update runs only after
 * a hit re-enables it. In noAnimator mode the first rigidbody is released and pushed, fall is set
 * by a delayed step so Update keeps pushing it, and the object is destroyed after 5 seconds. In
 * animator mode Update plays posCurve on 赋予运动物体 for 3 seconds and then disables the component.
 */
using System.Collections.Generic;
using UnityEngine;

public class collapsegrids : MonoBehaviour
{
    [HideInInspector]
    public int myIndex = 0;
    public thechoise MyChoise = thechoise.noAnimator;//砸穿是通过代码还是动画实现
    public enum thechoise
    {
        noAnimator,
        animator
    }
    private bool willBoom = false;//是否爆炸
    /// <summary>
    /// boomObject is never reassigned here, so every rigidbody access uses element 0 and
    /// gridsRigidbody needs at least one entry.
    /// </summary>
    private int boomObject = 0;//哪面爆炸
    public List<Rigidbody> gridsRigidbody;//刚体列表
    public float power = 600f;//爆炸力度
    private float radio = 5f;//受力影响
    private bool fall = false;//受力坠毁
    private bool useCurve = false;//是否需要变化状态

    //曲线组件
    public AnimationCurve posCurve;//运动的曲线
    public Transform 赋予运动物体;//赋予的运动物体
    private float curveTime;//曲线计时
    private Animator MyAnimator;


    private void Awake()
    {
        // The curve is built in code only for animator mode; otherwise posCurve keeps its
        // serialized value.
        if (MyChoise == thechoise.animator)
        {
            Keyframe[] keys = new Keyframe[13];
            keys[0] = new Keyframe(0, 0.000000f);
            keys[0].inTangent = 0.000000f;
            keys[1] = new Keyframe(0.049800f, 0.000000f);
            keys[1].inTangent = 0.000000f;
            keys[2] = new Keyframe(0.166000f, -0.630000f);
            keys[2].inTangent = -1.200000f;
            keys[2].outTangent = -1.200000f;
            keys[3] = new Keyframe(0.2158f, -0.630000f);
            keys[3].inTangent = 1.200000f;
            keys[3].outTangent = 1.200000f;
            keys[4] = new Keyframe(0.365200f, 0.400000f);
            keys[4].inTangent = 1.200000f;
            keys[4].outTangent = 1.200000f;
            keys[5] = new Keyframe(0.415000f, 0.400000f);
            keys[5].inTangent = -1.200000f;
            keys[5].outTangent = -1.200000f;
            keys[6] = new Keyframe(0.581000f, -0.200000f);
            keys[6].inTangent = -1.200000f;
            keys[6].outTangent = -1.200000f;
            keys[7] = new Keyframe(0.747000f, 0.200000f);
            keys[7].inTangent = 1.200000f;
            keys[7].outTangent = 1.200000f;
            keys[8] = new Keyframe(0.863200f, -0.070000f);
            keys[8].outTangent = 0.000000f;
            keys[9] = new Keyframe(0.996000f, 0.050000f);
            keys[9].outTangent = 0.000000f;
            keys[10] = new Keyframe(1.128800f, -0.03f);
            keys[10].outTangent = 0.000000f;
            keys[11] = new Keyframe(1.294800f, 0.001f);
            keys[11].outTangent = 0.000000f;
            keys[12] = new Keyframe(1.494000f, 0.000000f);
            keys[12].inTangent = 0.000000f;
            posCurve = new AnimationCurve(keys);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        this.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        // While fall is set, the released rigidbody gets a down-and-left force every frame, scaled
        // by power, on top of gravity.
        if (fall)//受力坠落
        {
            //爆炸力修正
            gridsRigidbody[boomObject].AddForce((new Vector3(-0.3f, -1f, 0f)) * power);
        }

        if (useCurve)//受到曲线影响
        {
            // Only local y follows the curve, sampled at the time since the hit; the keys end near
            // 1.49 seconds, and the 3-second cutoff ends playback and disables the component.
            赋予运动物体.localPosition = new Vector3(赋予运动物体.localPosition.x, posCurve.Evaluate(curveTime), 赋予运动物体.localPosition.z);
            curveTime += Time.deltaTime;
            if (curveTime > 3)
            {
                useCurve = false;
                this.enabled = false;
            }
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "player")
        {
            switch (MyChoise)
            {
                case thechoise.noAnimator:
                    this.enabled = true;
                    // The player's height relative to the tile picks the break direction; the
                    // delayed calls are found by name through Invoke, so renaming OnWillDown,
                    // OnWillUp or OnwillDestroy silences them.
                    if (other.transform.position.y > transform.position.y)//通过代码破碎，而且青蛙在上面
                    {
                        //瞬间往下坠落，延迟爆炸
                        Invoke("OnWillDown", 0.1f);
                    }
                    else//通过代码破碎，而且青蛙在下面
                    {
                        gridsRigidbody[boomObject].isKinematic = false;
                        gridsRigidbody[boomObject].useGravity = true;
                        // From below, the piece is thrown upward at once with a random spread, so
                        // a draw of (-0.3, 4, 0) at power 600 gives (-180, 2400, 0), and 0.2
                        // seconds later OnWillUp starts the steady downward push.
                        gridsRigidbody[boomObject].AddForce(new Vector3(Random.Range(-0.4f, -0.2f), Random.Range(3f, 5.1f), Random.Range(-0.2f, 0.2f)) * power);
                        Invoke("OnWillUp", 0.2f);
                    }
                    Invoke("OnwillDestroy", 5f);
                    break;
                case thechoise.animator:
                    // The useCurve check keeps a second entry during playback from restarting the
                    // curve.
                    if (!useCurve)
                    {
                        curveTime = 0;
                        useCurve = true;
                        this.enabled = true;
                    }
                    break;
            }

        }
    }
    private void OnWillDown()//预备往下坠
    {
        // From above, the piece gets one push of (-120, -600, 0) at power 600, and then Update
        // adds (-180, -600, 0) each frame.
        gridsRigidbody[boomObject].isKinematic = false;
        gridsRigidbody[boomObject].useGravity = true;
        gridsRigidbody[boomObject].AddForce((new Vector3(-0.2f, -1f, 0f)) * power);
        fall = true;
    }
    private void OnWillUp()//预备往上爆炸
    {
        fall = true;
    }

    private void OnwillDestroy()
    {
        Destroy(gameObject);
    }


    /// <summary>
    /// 坠落座子高度变化,需要在实例化后加载
    /// </summary>
    public void OnAdaption()
    {
        //自身高度+1
        transform.localScale += new Vector3(0, transform.localScale.y,0);
        //碰撞体变化
        GetComponent<BoxCollider>().size = new Vector3(1.3f, 1.65f, 2.5f);
    }
}
