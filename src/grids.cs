/*
 * Makes one ground tile react when a "player"-tagged collider touches it. On entry it switches to
 * HighMaterial, asks the gridsManage singleton to play a particle on 赋予运动物体, and restarts a
 * bounce. Each frame the bounce sets that object's local y from posCurve, then stops after 3
 * seconds. On exit the tile switches back to DepthMaterial, as OnSetGridsOver also does.
 */
using UnityEngine;

public class grids : MonoBehaviour
{
    public MeshRenderer MyMR;
    public Material DepthMaterial;
    public Material HighMaterial;
    [Header("Curve")]
    public Transform 赋予运动物体;
    public AnimationCurve posCurve;
    private bool useCurve = false;
    private float curveTime;
    /// <summary>
    /// The 13-key curve built here replaces whatever posCurve held before Awake. It dips to -0.63,
    /// rises to 0.4, and then settles toward 0 by 1.494 seconds.
    /// </summary>
    void Awake()
    {
        Keyframe[] ks = new Keyframe[13];
        ks[0] = new Keyframe(0f, 0f);
        ks[0].inTangent = 0f;
        ks[1] = new Keyframe(0.0498f, 0f);
        ks[1].inTangent = 0f;

        ks[2] = new Keyframe(0.166f, -0.63f);
        ks[2].inTangent = -1.2f;
        ks[2].outTangent = -1.2f;
        ks[3] = new Keyframe(0.2158f, -0.63f);
        ks[3].inTangent = 1.2f;
        ks[3].outTangent = 1.2f;

        ks[4] = new Keyframe(0.36519998f, 0.4f);
        ks[4].inTangent = 1.2f;
        ks[4].outTangent = 1.2f;
        ks[5] = new Keyframe(0.415f, 0.4f);
        ks[5].inTangent = -1.2f;
        ks[5].outTangent = -1.2f;

        ks[6] = new Keyframe(0.581f, -0.2f);
        ks[6].inTangent = -1.2f;
        ks[6].outTangent = -1.2f;
        ks[7] = new Keyframe(0.747f, 0.2f);
        ks[7].inTangent = 1.2f;
        ks[7].outTangent = 1.2f;

        ks[8] = new Keyframe(0.8632f, -0.07f);
        ks[8].outTangent = 0f;
        ks[9] = new Keyframe(0.996f, 0.05f);
        ks[9].outTangent = 0f;
        ks[10] = new Keyframe(1.1288f, -0.03f);
        ks[10].outTangent = 0f;
        ks[11] = new Keyframe(1.2947999f, 0.001f);
        ks[11].outTangent = 0f;

        ks[12] = new Keyframe(1.494f, 0f);
        ks[12].inTangent = 0f;
        // Only the first two and the last keys get zero tangents on both sides. The other keys set
        // one side or both sides to plus or minus 1.2.
        posCurve = new AnimationCurve(ks);


    }
    void Update()
    {
        if (useCurve)
        {
            赋予运动物体.localPosition = new Vector3(赋予运动物体.localPosition.x, posCurve.Evaluate(curveTime), 赋予运动物体.localPosition.z);
            curveTime += Time.deltaTime;
            // The bounce runs for 3 seconds, longer than the curve's last key at 1.494.
            if (curveTime > 3f)
            {
                useCurve = false;
            }
        }
    }
    //由gridsManage调用
    public void OnSetGridsOver()
    {
        MyMR.material = DepthMaterial;
    }

    private void OnTriggerEnter(Collider other)
    {
        // The tag check is case-sensitive. Only "player" triggers the highlight, the particle and
        // the bounce.
        if (other.tag == "player")
        {
            MyMR.material = HighMaterial;
            gridsManage.instance.OnPlayParticle(赋予运动物体);
            OnOpenCurveJump();
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "player")
        {
            MyMR.material = DepthMaterial;
        }
    }

    private void OnOpenCurveJump()
    {
        curveTime = 0;
        // Setting curveTime to zero before enabling makes a repeated touch restart the bounce from
        // its start.
        useCurve = true;
    }
}
