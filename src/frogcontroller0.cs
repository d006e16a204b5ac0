/*
 * Moves a CharacterController-driven frog through walking hops, jumps and tongue swings. Each
 * Update reads editor mouse input, then runs the tongue state machine, the body state machine and
 * the boost timer in that order, and LateUpdate draws the curved tongue built that frame. The two
 * state enums and the shared vectors nextmove and lastmove carry data between methods: the
 * handlers only set nextmove, and OnMove or OnFixedMove pass it to CharacterController.Move. While
 * swinging, OnFixedRun is false, so movement runs in Update and nextmove is a per-frame
 * displacement toward a computed point; otherwise FixedUpdate treats it as a velocity with
 * gravity. Collision callbacks handle landings, ceilings and side contacts, and public methods let
 * other components trigger jumps, tongue, enlargement, boost, death and level end.
 */
using Example;
using Tianti;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Expects a CharacterController, a fragtexiao and a frogdata on the same GameObject, since Awake
/// and Onfrogdatamanage fetch them there. Many two-element arrays below pair a running value with a
/// limit or reset value, but the index order differs from array to array, so check each one before
/// reusing an index.
/// </summary>
public class frogcontroller0 : MonoBehaviour
{
    public Transform 赋予模型TF;
    public Animator 赋予身体动画状态机;
    public AnimatorStateInfo 获取身体动画状态信息;
    public AnimatorStateInfo 获取舌头动画状态信息;

    /// <summary>
    /// Assigned in Awake from the same GameObject rather than through the inspector.
    /// </summary>
    [HideInInspector]
    public CharacterController 青蛙character;
    public LineRenderer 赋予舌头线;
    /// <summary>
    /// Anchor points of the tongue: the first entry is the surface point the tongue hit, and each
    /// linecast obstruction appends another. The last entry is always the current pivot that the
    /// swing rotates around.
    /// </summary>
    public List<Vector3> 舌头线坐标 = new List<Vector3>();

    /// <summary>
    /// Body states: 跳 follows a jump, 行走 follows a ground hop, 摆动 is an active swing, 摆动断 is the
    /// airborne phase after a release, and 摆动收 eases rotation back to zero and then returns to 静态.
    /// </summary>
    public enum 身体状态
    {
        静态,
        行走,
        跳,
        摆动,
        摆动断,
        摆动收,
    }

    /// <summary>
    /// Tongue states: 吐 extends and raycasts, 摆动 is attached, 吐收 clears the line in a single frame,
    /// and 摆动收 animates retraction toward the mouth.
    /// </summary>
    public enum 舌头状态
    {
        静止,
        吐,
        摆动,
        吐收,
        摆动收,
    }

    #region 通用数据部分

    /// <summary>
    /// Starting in 跳 means the first ground contact must wait out the collision-protection frame
    /// count before it turns into a walking hop.
    /// </summary>
    public 身体状态 当前身体状态 = 身体状态.跳;
    public 舌头状态 当前舌头状态 = 舌头状态.静止;
    /// <summary>
    /// Rebuilt every frame during 摆动 from the fixed anchors plus a Bezier segment, then handed to
    /// the LineRenderer in LateUpdate.
    /// </summary>
    private List<Vector3> 当前舌头线坐标 = new List<Vector3>();

    /// <summary>
    /// Added to each linecast hit point before it becomes a new pivot, which moves the pivot
    /// slightly off the blocking surface.
    /// </summary>
    public Vector3 舌头线坐标修正 = new Vector3(0.12f, -0.12f, 0f);
    /// <summary>
    /// A velocity in units per second outside 摆动. In 摆动 it is an absolute per-frame displacement,
    /// which is why the movement methods apply it without deltaTime in that state.
    /// </summary>
    public Vector3 nextmove = Vector3.zero;
    public Vector3 lastmove = Vector3.zero;
    public Vector3 mymove = Vector3.zero;
    public int 舌头线性位置数量 = 20;
    /// <summary>
    /// Index 0 is the live bend ratio for the tongue curve and index 1 is the value it resets to on
    /// each attach. 设定弧度变化 below follows the same pattern.
    /// </summary>
    public float[] 设定弯曲比例 = new float[2] { 0f, 0.45f };
    public float[] 设定弧度变化 = new float[2] { 0f, 0.5f };
    /// <summary>
    /// Values 0 and 1 allow a first and a second jump. Setting it to 2 (on swing release) blocks
    /// further jumps until a landing resets it to 0.
    /// </summary>
    public int 跳跃次数 = 0;
    public float 摆动速率 = 1f;
    public float 摆动递增率 = 1.1f;
    public float 摆动递减率 = 3.5f;
    /// <summary>
    /// Three thresholds on the swing arc that end a swing: index 0 for a seesaw hit on the left
    /// side, 1 for a seesaw hit on the other side, and 2 for no seesaw. 摆动弧度修正 and 旋转角度比 use the
    /// same indices.
    /// </summary>
    public float[] 摆动停止度数 = new float[3] { 0.9f, 2.2f, 2.5f };
    public float[] 摆动弧度修正 = new float[3] { 0.6f, 3f, 3f };
    public float 旋转速率 = 2.3f;
    public float[] 旋转角度比 = new float[3] { 200f, 50f, 80f };
    public float 设定初始跳跃高度 = 12f;
    public float 设定跳跃增幅力度 = 0.01f;
    public float 设定初始跳跃力度 = 16f;
    public float 设定行走力度 = 1f;
    public float 设定移动插值 = 0f;
    public float 设定二次移动插值 = 1f;
    public float 摆动断开跳跃力度 = 1.5f;
    public float 摆动断开动能力度 = 1.3f;
    public float 摆动断开跷跷板添加力度上限 = 1.5f;
    public float setgravity = 20f;
    public float 摆动增量 = 10f;
    public float 设定舌头长度 = 9.2f;
    /// <summary>
    /// Index 0 is the extend duration and index 1 the elapsed time. 收舌时间 uses the same order, while
    /// 摆动收时间 is reversed: elapsed first, then duration.
    /// </summary>
    public float[] 吐舌时间 = new float[2] { 0.15f, 0f };
    public float[] 收舌时间 = new float[2] { 0.1f, 0f };
    /// <summary>
    /// Index 0 is the current swing arc; index 1 is the value copied into it on each attach, zero
    /// unless set elsewhere.
    /// </summary>
    public float[] 摆动弧度 = new float[2];
    public float[] 摆动收时间 = new float[2] { 0f, 0.2f };
    public float[] 巨大化摆动增幅 = new float[2] { 0f, 0.01f };
    /// <summary>
    /// Index 0 scales the hop height in use; it is switched between index 1 for normal walking and
    /// index 2 during a speed boost.
    /// </summary>
    public float[] 设定行走高度 = new float[3] { 0.35f, 0.35f, 1f };
    public float[] 爆发速度 = new float[2] { 0f, 80f };
    public float[] 爆发速度持续 = new float[2] { 0f, 0.4f };
    public float 设定移动速度 = 1f;
    public float 设定跳跃速度 = 1.5f;
    public float 设定行走速度 = 0.3f;

    #endregion

    #region 通用控制部分

    /// <summary>
    /// Maximum number of remembered ground positions in allendlessPos. Once the list is full it
    /// acts as a rolling window.
    /// </summary>
    public int endlesscount = 5;
    /// <summary>
    /// Index 0 is the remaining cooldown and index 1 the interval between recorded endless
    /// positions, so at most one position is recorded every 2 seconds of ground contact.
    /// </summary>
    private float[] collectTimes = new float[2] { 0f, 2f };
    /// <summary>
    /// Index 0 counts frames spent in 行走 or 跳; a landing only restarts a hop once it exceeds index
    /// 1. This stops the hop or jump from being cancelled by the contact it starts from.
    /// </summary>
    public int[] 角色碰撞帧数保护 = new int[2] { 0, 3 };
    public bool 舌头碰撞左侧 = false;
    public bool 巨大化 = false;
    public bool 爆速度 = false;
    private bool run0 = false;
    private bool 断开 = false;
    /// <summary>
    /// Set when a linecast re-anchors the tongue. The non-enlarged swing then uses 设定二次移动插值 as its
    /// rotation value instead of the arc.
    /// </summary>
    public bool kongzhi = false;

    #endregion

    #region 特技部分

    private fragtexiao 获取青蛙特效;

    #endregion

    #region 赋予判断部分

    public Vector3 hitpoit;
    public Vector3 startpos;
    public Vector3 lastpos;
    public float charactorradius;
    [HideInInspector]
    public List<Vector3> allendlessPos;
    private frogdata initialfrogdata;
    private frogdata changefrogdata;
    private qiaoqiaoban nowhitqqb;
    #endregion

    #region 通用内部判断部分
    /// <summary>
    /// Multiplies the vertical launch only in the left-side seesaw release. Awake sets it to 1 in
    /// the editor.
    /// </summary>
    private float shuaichuxiuzheng = 1.18f;
    bool isEndLess = false;
    /// <summary>
    /// Selects whether movement runs in FixedUpdate (true) or Update (false). It is false only
    /// while attached in 摆动.
    /// </summary>
    bool OnFixedRun = true;

    #endregion


    private void Awake()
    {
        // Endless scenes seed the respawn list with the spawn position, so On死亡 always has at
        // least one entry to read.
        if (SceneManager.GetActiveScene().name == "endless" || SceneManager.GetActiveScene().name == "endless2")
        {
            isEndLess = true;
            allendlessPos = new List<Vector3>();
            allendlessPos.Add(transform.position);
        }

        if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
        {
            shuaichuxiuzheng = 1f;
        }

        获取青蛙特效 = GetComponent<fragtexiao>();
        青蛙character = GetComponent<CharacterController>();
        charactorradius = 青蛙character.radius;
        // Must run after 青蛙character is assigned, because it snapshots the controller's radius,
        // center and height.
        Onfrogdatamanage();
    }

    private void Start()
    {
        nowhitqqb = null;
        // Only the component is disabled; its texiaos objects are still toggled through it later.
        获取青蛙特效.enabled = false;
    }

    private void Update()
    {
        // OnMove runs before the state handlers, so it applies the nextmove computed in the
        // previous frame.
        if (!OnFixedRun)
        {
            OnMove();
        }
        On控制();
        On舌头功能();
        On身体功能();
        OnSkillCD();
    }

    private void LateUpdate()
    {
        // Runs after Update so it draws the tongue points that On舌头功能 rebuilt this frame.
        OnRender舌头();
    }

    private void FixedUpdate()
    {
        if (OnFixedRun)
        {
            OnFixedMove();
        }
    }

    void Onfrogdatamanage()
    {
        // The lookup comes before AddComponent so it returns the pre-existing frogdata, which
        // holds the enlarged values, not the snapshot added next.
        changefrogdata = GetComponent<frogdata>();
        // A new component capturing the current tongue length, controller shape and model scale,
        // so On小型化 can restore them.
        initialfrogdata = gameObject.AddComponent<frogdata>();
        initialfrogdata.frog舌头长度 = 设定舌头长度;
        initialfrogdata.frog控制器半径 = 青蛙character.radius;
        initialfrogdata.frog控制器中心 = 青蛙character.center;
        initialfrogdata.forgHight = 青蛙character.height;
        initialfrogdata.frog模型scale = 赋予模型TF.localScale;
    }

    /// <summary>
    /// Jumping is ignored while the tongue is in any state other than 静止. Each jump replaces
    /// nextmove with the fixed launch (x 16, y 12 by default) and restarts the motion blend. Only
    /// the first jump resets the collision-protection counter.
    /// </summary>
    public void On跳控制()
    {
        if (当前舌头状态 == 舌头状态.静止)
        {
            if (跳跃次数 == 0)
            {
                if (爆速度)
                {
                    OnStopFly();
                }
                跳跃次数 += 1;
                设定移动插值 = 0f;
                nextmove.y = 设定初始跳跃高度;
                nextmove.x = 设定初始跳跃力度;
                当前身体状态 = 身体状态.跳;
                角色碰撞帧数保护[0] = 0;
                mainc.主C.OnAudioSourcePlayOneShot("青蛙跳");
                赋予身体动画状态机.Play("frogjump");
            }
            else if (跳跃次数 == 1)
            {
                if (爆速度)
                {
                    OnStopFly();
                }
                跳跃次数 += 1;
                设定移动插值 = 0f;
                nextmove.y = 设定初始跳跃高度;
                nextmove.x = 设定初始跳跃力度;
                当前身体状态 = 身体状态.跳;
                mainc.主C.OnAudioSourcePlayOneShot("青蛙跳");
                赋予身体动画状态机.Play("frogjump1");
            }
        }
    }

    /// <summary>
    /// From 静止 this clears old anchors and starts extending. From 摆动 the same input releases the
    /// swing through On收舌头.
    /// </summary>
    public void On吐舌控制()
    {
        if (当前舌头状态 == 舌头状态.静止)
        {
            舌头线坐标.Clear();
            当前舌头状态 = 舌头状态.吐;
            mainc.主C.OnAudioSourcePlayOneShot("吐舌头");
        }
        else if (当前舌头状态 == 舌头状态.摆动)
        {
            On收舌头();
        }
    }

    /// <summary>
    /// Editor-only mouse input: the left button repeats the two jump branches of On跳控制 inline, and
    /// the right button is checked only when the left-button condition fails.
    /// </summary>
    private void On控制()
    {
        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
        {
            if (Input.GetMouseButtonDown(0) && 当前舌头状态 == 舌头状态.静止)
            {
                if (跳跃次数 == 0)
                {
                    if (爆速度)
                    {
                        OnStopFly();
                    }
                    跳跃次数 += 1;
                    设定移动插值 = 0f;
                    nextmove.y = 设定初始跳跃高度;
                    nextmove.x = 设定初始跳跃力度;
                    当前身体状态 = 身体状态.跳;
                    角色碰撞帧数保护[0] = 0;
                    mainc.主C.OnAudioSourcePlayOneShot("青蛙跳");
                    赋予身体动画状态机.Play("frogjump");
                }
                else if (跳跃次数 == 1)
                {
                    if (爆速度)
                    {
                        OnStopFly();
                    }
                    跳跃次数 += 1;
                    设定移动插值 = 0f;
                    nextmove.y = 设定初始跳跃高度;
                    nextmove.x = 设定初始跳跃力度;
                    当前身体状态 = 身体状态.跳;
                    mainc.主C.OnAudioSourcePlayOneShot("青蛙跳");
                    赋予身体动画状态机.Play("frogjump1");
                }
            }
            else if (Input.GetMouseButtonDown(1))
            {
                On吐舌控制();
            }
        }
    }

    void On舌头功能()
    {
        switch (当前舌头状态)
        {
            case 舌头状态.静止:
                break;
            case 舌头状态.吐:
                // The ray points diagonally up and right along (1,1,0) times the tongue length, so
                // its reach is about 1.41 times that length; with 9.2 this is about 13.01 units.
                Vector3 raystartPoint = 赋予舌头线.transform.position;
                Vector3 rayendPoint = 赋予舌头线.transform.position + new Vector3(1f, 1f, 0) * 设定舌头长度;
                Vector3[] setTLpos = new Vector3[] { raystartPoint, rayendPoint };
                RaycastHit hit;
                var targetLength = Vector3.Distance(raystartPoint, rayendPoint);
                var targetDir = rayendPoint - raystartPoint;
                if (Physics.Raycast(raystartPoint, targetDir, out hit, targetLength))
                {
                    if (hit.collider != null)
                    {
                        // Attaching resets swing rate, arc, growth, blend values and curve
                        // parameters, moves movement into Update and switches both state machines
                        // to 摆动. The break leaves the switch before the extend timer runs.
                        if (hit.collider.tag == "地面")
                        {
                            hitpoit = hit.point;
                            startpos = transform.position;
                            摆动弧度[0] = 摆动弧度[1];
                            摆动速率 = 1f;
                            巨大化摆动增幅[0] = 巨大化摆动增幅[1];
                            mainc.主C.On镜头拉远();
                            设定移动插值 = 0f;
                            设定二次移动插值 = 1f;
                            lastmove = Vector3.zero;
                            舌头线坐标.Add(hitpoit);
                            kongzhi = false;
                            设定弯曲比例[0] = 设定弯曲比例[1];
                            设定弧度变化[0] = 设定弧度变化[1];
                            OnFixedRun = false;
                            当前身体状态 = 身体状态.摆动;
                            当前舌头状态 = 舌头状态.摆动;
                            break;
                        }
                        else if (hit.collider.tag == "跷跷板")
                        {
                            hitpoit = hit.point;
                            startpos = transform.position;
                            摆动弧度[0] = 摆动弧度[1];
                            摆动速率 = 1f;
                            巨大化摆动增幅[0] = 巨大化摆动增幅[1];
                            kongzhi = false;
                            mainc.主C.On镜头拉远();
                            设定移动插值 = 0f;
                            设定二次移动插值 = 1f;
                            lastmove = Vector3.zero;
                            舌头线坐标.Add(hitpoit);
                            设定弯曲比例[0] = 设定弯曲比例[1];
                            设定弧度变化[0] = 设定弧度变化[1];
                            // Same as the ground case, plus the seesaw component is stored and
                            // reports which side was hit. 断开 is cleared only for a non-left hit,
                            // since only that branch sets it later.
                            nowhitqqb = hit.collider.GetComponent<qiaoqiaoban>();
                            舌头碰撞左侧 = nowhitqqb.OnTongueHit(this);
                            if (!舌头碰撞左侧)
                            {
                                断开 = false;
                            }
                            OnFixedRun = false;
                            当前身体状态 = 身体状态.摆动;
                            当前舌头状态 = 舌头状态.摆动;
                            break;
                        }
                        else if (hit.collider.tag == "苍蝇")
                        {
                            // A fly does not stop the tongue; extension keeps going this frame and
                            // in later frames.
                            hit.collider.GetComponent<thefly>().OnTongueEnter();
                        }
                    }
                }
                // Advances elapsed time until it reaches the duration (0.15 s by default), then
                // hands over to 吐收, which clears the line on the next frame. While extending, the
                // full straight segment is drawn every frame.
                if (吐舌时间[0] > 吐舌时间[1])
                {
                    吐舌时间[1] += Time.deltaTime;
                }
                else
                {
                    收舌时间[1] = 0f;
                    当前舌头状态 = 舌头状态.吐收;
                    break;
                }
                赋予舌头线.SetPositions(setTLpos);
                break;
            case 舌头状态.摆动:
                // On a seesaw the first anchor is refreshed from hitpoit each frame. For a
                // non-left hit, an obstruction only sets 断开, and On身体功能 turns that into a release.
                if (nowhitqqb)
                {
                    舌头线坐标[0] = hitpoit;
                    if (!舌头碰撞左侧)
                    {
                        if (Physics.Linecast(赋予舌头线.transform.position, 舌头线坐标[舌头线坐标.Count - 1], out hit))
                        {
                            var dis = Vector3.Distance(赋予舌头线.transform.position, hit.point);
                            var dis2 = Vector3.Distance(赋予舌头线.transform.position, 舌头线坐标[舌头线坐标.Count - 1]);
                            var disc = Mathf.Abs(dis - dis2);
                            // A hit counts as blocking only if it is under 93% of the anchor
                            // distance and more than 0.3 units short of it. Example: anchor 8
                            // away, hit 7 away gives 7 < 7.44 and a gap of 1, so it counts.
                            if (dis < dis2 * 0.93f && disc > 0.3f)
                            {
                                断开 = true;
                            }
                        }
                    }
                }
                else
                {
                    if (Physics.Linecast(赋予舌头线.transform.position, 舌头线坐标[舌头线坐标.Count - 1], out hit))
                    {
                        var dis = Vector3.Distance(赋予舌头线.transform.position, hit.point);
                        var dis2 = Vector3.Distance(赋予舌头线.transform.position, 舌头线坐标[舌头线坐标.Count - 1]);
                        var disc = Mathf.Abs(dis - dis2);
                        if (dis < dis2 * 0.93f && disc > 0.3f)
                        {
                            // Blocked on plain ground: the blocking point becomes a new pivot and
                            // the swing restarts from the current position. The previous start is
                            // kept in lastpos so the enlarged swing can blend away from the old
                            // pivot.
                            lastpos = startpos;
                            startpos = transform.position;
                            摆动速率 = 1f;
                            巨大化摆动增幅[0] = 巨大化摆动增幅[1];
                            设定移动插值 = 0f;
                            设定二次移动插值 = 0f;
                            kongzhi = true;
                            hit.point = hit.point + 舌头线坐标修正;
                            舌头线坐标.Add(hit.point);
                            // With the first anchor plus three re-anchors the swing is forced to
                            // end with a boosted launch instead of wrapping further.
                            if (舌头线坐标.Count > 3)
                            {
                                赋予舌头线.positionCount = 2;
                                nextmove.y = 设定初始跳跃高度 * 摆动断开跳跃力度;
                                跳跃次数 = 2;
                                nextmove.x = 设定初始跳跃力度 * 摆动断开动能力度;
                                摆动收时间[0] = 0f;
                                摆动收时间[1] = 0.8f;
                                收舌时间[1] = 0f;
                                当前舌头状态 = 舌头状态.摆动收;
                                当前身体状态 = 身体状态.摆动断;
                                OnFixedRun = true;
                            }
                            // Skips the curve rebuild this frame, so the previous 当前舌头线坐标 is drawn
                            // once more.
                            break;
                        }
                    }
                }

                // The render list is every anchor except the last, followed by a Bezier from the
                // last anchor through a control point to the mouth.
                当前舌头线坐标 = new List<Vector3>(舌头线坐标);
                当前舌头线坐标.RemoveAt(当前舌头线坐标.Count - 1);
                var p = On控制点选定(设定弯曲比例[0], 设定弧度变化[0], 赋予舌头线.transform.position, 舌头线坐标[舌头线坐标.Count - 1]);
                // Bend ratio grows 0.2/s and the arc term falls 2/s, so the curve reshapes over
                // time; from 0.45 and 0.5, after 0.25 s they are 0.5 and 0.0.
                设定弯曲比例[0] += Time.deltaTime * 0.2f;
                设定弧度变化[0] -= Time.deltaTime * 2f;
                var temp = bezier.GetBeizerList(舌头线坐标[舌头线坐标.Count - 1], p, 赋予舌头线.transform.position, 舌头线性位置数量);
                当前舌头线坐标.AddRange(temp);
                break;
            case 舌头状态.吐收:
                // Collapses the line to two zero points and resets the extend timer, returning to
                // 静止 within a single frame.
                Vector3[] setTLSpos = new Vector3[] { Vector3.zero, Vector3.zero };
                赋予舌头线.positionCount = 2;
                赋予舌头线.SetPositions(setTLSpos);
                吐舌时间[1] = 0f;
                当前舌头状态 = 舌头状态.静止;
                break;
            case 舌头状态.摆动收:
                // Retracts over 收舌时间[0] (0.1 s by default): the far end lerps from the last anchor
                // to the mouth. At 0.05 s it sits halfway.
                if (收舌时间[0] > 收舌时间[1])
                {
                    收舌时间[1] += Time.deltaTime;
                }
                else
                {
                    吐舌时间[1] = 0f;
                    Vector3[] setTLSpos2 = new Vector3[2] { Vector3.zero, Vector3.zero };
                    赋予舌头线.SetPositions(setTLSpos2);
                    当前舌头状态 = 舌头状态.静止;
                    break;
                }
                var v1 = 赋予舌头线.transform.position;
                var v2 = Vector3.Lerp(舌头线坐标[舌头线坐标.Count - 1], v1, 收舌时间[1] / 收舌时间[0]);
                var setTLpos2 = new Vector3[2] { v1, v2 };
                赋予舌头线.SetPositions(setTLpos2);

                break;
        }
    }

    private void OnRender舌头()
    {
        if (当前舌头状态 == 舌头状态.摆动)
        {
            // Only 摆动 uses the multi-point curve; every other state sets two points directly in
            // On舌头功能.
            赋予舌头线.positionCount = 当前舌头线坐标.Count;
            赋予舌头线.SetPositions(当前舌头线坐标.ToArray());
        }
    }

    void On身体功能()
    {
        switch (当前身体状态)
        {
            case 身体状态.静态:
                break;
            case 身体状态.行走:
                // Each frame adds 1 × 0.01 × 0.3 = 0.003 to x with no deltaTime, so the speed
                // gained depends on frame count. A boost replaces the velocity with 爆发速度[0] on x
                // and zero vertical.
                if (爆速度 == false)
                {
                    nextmove = nextmove + new Vector3(设定移动速度 * 设定跳跃增幅力度 * 设定行走速度, 0f, 0f);
                }
                else
                {
                    nextmove = new Vector3(爆发速度[0], 0f, 0f);
                }
                角色碰撞帧数保护[0] += 1;
                break;
            case 身体状态.跳:
                // The same per-frame increase, using 设定跳跃速度 instead: 1 × 0.01 × 1.5 = 0.015 per
                // frame.
                nextmove = nextmove + new Vector3(设定移动速度 * 设定跳跃增幅力度 * 设定跳跃速度, 0f, 0f);
                角色碰撞帧数保护[0] += 1;
                break;
            case 身体状态.摆动:
                // Swing rate grows by 1.1/s while the arc is below 2, then decays by 3.5/s down to
                // a floor of 0.3.
                if (摆动弧度[0] < 2)
                {
                    摆动速率 += Time.deltaTime * 摆动递增率;
                }
                else
                {
                    if (摆动速率 > 0.3f)
                    {
                        摆动速率 -= Time.deltaTime * 摆动递减率;
                    }
                    else
                    {
                        摆动速率 = 0.3f;
                    }
                }
                if (巨大化)
                {
                    if (nowhitqqb)
                    {
                        if (舌头碰撞左侧)
                        {
                            摆动弧度[0] += Time.deltaTime * 摆动速率 * 摆动弧度修正[0];
                        }
                        else
                        {
                            摆动弧度[0] += Time.deltaTime * 摆动速率 * 摆动弧度修正[1];
                        }
                    }
                    else
                    {
                        摆动弧度[0] += Time.deltaTime * 摆动速率 * 摆动弧度修正[2];
                    }
                    Vector3 p = 舌头线坐标[舌头线坐标.Count - 1];
                    // Growth approaches 2, since its rate (1 − a/2) shrinks as it rises. Pushing
                    // startpos away from hitpoit by this amount each frame lengthens the swing
                    // radius while enlarged.
                    巨大化摆动增幅[0] += Time.deltaTime * (1 - 巨大化摆动增幅[0] * 0.5f);
                    startpos += Vector3.Normalize(startpos - hitpoit) * 巨大化摆动增幅[0];
                    // The target point comes from bezier.GetAnticlockwiseRotation with the arc,
                    // start position and pivot. Subtracting the current position makes Move land
                    // exactly on it in the XY plane, with z zeroed.
                    nextmove = bezier.GetAnticlockwiseRotation(摆动弧度[0], startpos, p) - transform.position;
                    nextmove = new Vector3(nextmove.x, nextmove.y, 0f);
                    // Only below 1 after a linecast re-anchor. It blends, at 0.1 per second, from
                    // the rotation around the previous pivot toward the new one, which requires at
                    // least two anchors.
                    if (设定二次移动插值 < 1f)
                    {
                        设定二次移动插值 += Time.deltaTime * 0.1f;
                        var bxzb = 舌头线坐标[舌头线坐标.Count - 2];
                        var bxzbb = bezier.GetAnticlockwiseRotation(摆动弧度[0], lastpos, bxzb);
                        var bxzc = bxzbb - transform.position;
                        nextmove = Vector3.Lerp(bxzc, nextmove, 设定二次移动插值);
                    }
                }
                else
                {
                    if (nowhitqqb)
                    {
                        if (舌头碰撞左侧)
                        {
                            摆动弧度[0] += 摆动速率 * 摆动弧度修正[0] * Time.deltaTime;
                        }
                        else
                        {
                            摆动弧度[0] += 摆动速率 * 摆动弧度修正[1] * Time.deltaTime;
                        }
                    }
                    else
                    {
                        摆动弧度[0] += 摆动速率 * 摆动弧度修正[2] * Time.deltaTime;
                    }
                    // Without enlargement, the pivot is raised 0.12 units, and after a re-anchor
                    // the rotation value restarts from 0 via 设定二次移动插值 instead of continuing the
                    // arc.
                    Vector3 p = 舌头线坐标[舌头线坐标.Count - 1] + new Vector3(0f, 0.12f, 0f);
                    if (kongzhi)
                    {
                        设定二次移动插值 += 摆动速率 * 摆动弧度修正[2] * Time.deltaTime;
                        nextmove = bezier.GetAnticlockwiseRotation(设定二次移动插值, startpos, p) - transform.position;
                    }
                    else
                    {
                        nextmove = bezier.GetAnticlockwiseRotation(摆动弧度[0], startpos, p) - transform.position;
                    }
                    nextmove = new Vector3(nextmove.x, nextmove.y, 0f);
                }


                // Body roll follows the arc: at the left-side seesaw threshold 0.9 × 200 gives 180
                // degrees.
                if (nowhitqqb)
                {
                    if (舌头碰撞左侧)
                    {
                        transform.eulerAngles = new Vector3(0f, 0f, 摆动弧度[0] * 旋转角度比[0]);
                    }
                    else
                    {
                        transform.eulerAngles = new Vector3(0f, 0f, 摆动弧度[0] * 旋转角度比[1]);
                    }
                }
                else
                {
                    transform.eulerAngles = new Vector3(0f, 0f, 摆动弧度[0] * 旋转角度比[2]);
                }

                if (nowhitqqb)
                {
                    if (舌头碰撞左侧)
                    {
                        if (摆动弧度[0] >= 摆动停止度数[0])
                        {
                            // The seesaw's return value is remapped with Mathf.Lerp, which clamps
                            // to 0..1: with the 1.5 limit, to 1.2..1.8 normally or 1.5..2.25 when
                            // enlarged.
                            var forceup = nowhitqqb.OnLeave();
                            if (巨大化 == true)
                            {
                                forceup = Mathf.Lerp(摆动断开跷跷板添加力度上限 * 1f, 摆动断开跷跷板添加力度上限 * 1.5f, forceup);
                            }
                            else
                            {
                                forceup = Mathf.Lerp(摆动断开跷跷板添加力度上限 * 0.8f, 摆动断开跷跷板添加力度上限 * 1.2f, forceup);
                            }
                            // Distance from pivot to mouth as a fraction of tongue length,
                            // remapped to 0.5..1. Example: 4.6 of 9.2 gives 0.75, so with force
                            // 1.5 the launch is y = 12 × 1.5 × 0.75 × 1.5 = 20.25 and x = 16 × 1.3
                            // × 0.75 × 1.5 = 23.4.
                            var disbili = Vector3.Distance(舌头线坐标[舌头线坐标.Count - 1], 赋予舌头线.transform.position) / 设定舌头长度;
                            disbili = Mathf.Lerp(0.5f, 1f, disbili);
                            nextmove.y = 设定初始跳跃高度 * 摆动断开跳跃力度 * disbili * forceup * shuaichuxiuzheng;
                            跳跃次数 = 2;
                            nextmove.x = 设定初始跳跃力度 * 摆动断开动能力度 * disbili * forceup;
                            摆动收时间[0] = 0f;
                            摆动收时间[1] = 0.8f;
                            赋予舌头线.positionCount = 2;
                            当前身体状态 = 身体状态.摆动断;
                            OnFixedRun = true;
                            收舌时间[1] = 0f;
                            当前舌头状态 = 舌头状态.摆动收;
                            nowhitqqb = null;
                            mainc.主C.On跷跷板飞跃();
                        }
                    }
                    else
                    {
                        // A non-left seesaw hit also releases early when a linecast set 断开,
                        // without waiting for the 2.2 arc.
                        if (断开 || 摆动弧度[0] >= 摆动停止度数[1])
                        {
                            var forceup = nowhitqqb.OnLeave();
                            if (巨大化 == true)
                            {
                                forceup = Mathf.Lerp(摆动断开跷跷板添加力度上限 * 1f, 摆动断开跷跷板添加力度上限 * 1.5f, forceup);
                            }
                            else
                            {
                                forceup = Mathf.Lerp(摆动断开跷跷板添加力度上限 * 0.8f, 摆动断开跷跷板添加力度上限 * 1.2f, forceup);
                            }
                            var disbili = Vector3.Distance(舌头线坐标[舌头线坐标.Count - 1], 赋予舌头线.transform.position) / 设定舌头长度;
                            disbili = Mathf.Lerp(0.5f, 1f, disbili);
                            nextmove.y = 设定初始跳跃高度 * 摆动断开跳跃力度 * disbili * forceup;
                            跳跃次数 = 2;
                            nextmove.x = 设定初始跳跃力度 * 摆动断开动能力度 * disbili * forceup;
                            摆动收时间[0] = 0f;
                            摆动收时间[1] = 0.8f;
                            赋予舌头线.positionCount = 2;
                            当前身体状态 = 身体状态.摆动断;
                            OnFixedRun = true;
                            收舌时间[1] = 0f;
                            当前舌头状态 = 舌头状态.摆动收;
                            kongzhi = false;
                            nowhitqqb = null;
                            mainc.主C.On跷跷板飞跃();
                        }
                    }
                }
                else
                {
                    // On plain ground the release uses the same distance scaling but no seesaw
                    // force. With 跳跃次数 at 2 no jump is possible until landing.
                    if (摆动弧度[0] >= 摆动停止度数[2])
                    {
                        var disbili = Vector3.Distance(舌头线坐标[舌头线坐标.Count - 1], 赋予舌头线.transform.position) / 设定舌头长度;
                        disbili = Mathf.Lerp(0.5f, 1f, disbili);
                        nextmove.y = 设定初始跳跃高度 * 摆动断开跳跃力度 * disbili;
                        跳跃次数 = 2;
                        nextmove.x = 设定初始跳跃力度 * 摆动断开动能力度 * disbili;
                        摆动收时间[0] = 0f;
                        摆动收时间[1] = 0.8f;
                        赋予舌头线.positionCount = 2;
                        当前身体状态 = 身体状态.摆动断;
                        OnFixedRun = true;
                        收舌时间[1] = 0f;
                        当前舌头状态 = 舌头状态.摆动收;
                        kongzhi = false;
                        mainc.主C.On镜头拉回();
                    }
                }

                break;
            case 身体状态.摆动断:
                // Advances toward the 0.8 s duration while adding 0.5/s of forward speed. The roll
                // lerps toward zero and reaches it once elapsed equals the duration.
                if (摆动收时间[0] < 摆动收时间[1])
                {
                    摆动收时间[0] += Time.deltaTime;
                }
                nextmove.x += Time.deltaTime * 0.5f;

                if (transform.eulerAngles != Vector3.zero)
                {
                    transform.eulerAngles = Vector3.Lerp(transform.eulerAngles, Vector3.zero, 摆动收时间[0] / 摆动收时间[1]);
                }
                break;
            case 身体状态.摆动收:
                if (摆动收时间[0] < 摆动收时间[1])
                {
                    摆动收时间[0] += Time.deltaTime;
                }
                // Returns to 静态 and re-enables jumping only after the roll has reached zero.
                // Landing from 摆动断 sets a 0.2 s duration, so this takes at most about 0.2 s.
                if (transform.eulerAngles != Vector3.zero)
                {
                    transform.eulerAngles = Vector3.Lerp(transform.eulerAngles, Vector3.zero, 摆动收时间[0] / 摆动收时间[1]);
                }
                else
                {
                    跳跃次数 = 0;
                    赋予身体动画状态机.Play("frogstop");
                    当前身体状态 = 身体状态.静态;
                }
                break;
        }
    }

    /// <summary>
    /// A manual release: the line is cleared through 吐收 with no retract animation, horizontal speed
    /// becomes 16 × 1.3 = 20.8, and vertical speed is left unchanged. The seesaw is told to let go,
    /// but its return value is not used.
    /// </summary>
    void On收舌头()
    {
        收舌时间[1] = 0f;
        当前舌头状态 = 舌头状态.吐收;
        赋予舌头线.positionCount = 2;
        Vector3[] setTLSpos = new Vector3[] { Vector3.zero, Vector3.zero };
        赋予舌头线.SetPositions(setTLSpos);

        当前身体状态 = 身体状态.摆动断;
        跳跃次数 = 2;
        nextmove.x = 设定初始跳跃力度 * 摆动断开动能力度;
        摆动收时间[0] = 0f;
        摆动收时间[1] = 0.8f;

        当前身体状态 = 身体状态.摆动断;
        OnFixedRun = true;
        if (nowhitqqb)
        {
            nowhitqqb.OnLeave();
            nowhitqqb = null;
        }
    }

    /// <summary>
    /// Copies the enlarged tongue length, controller shape and model scale from changefrogdata. The
    /// flag makes repeat calls do nothing until On小型化 restores the Awake snapshot.
    /// </summary>
    public void On巨大化()
    {
        if (巨大化 == false)
        {
            mainc.主C.OnAudioSourcePlayOneShot("变大声音");
            设定舌头长度 = changefrogdata.frog舌头长度;
            青蛙character.radius = changefrogdata.frog控制器半径;
            青蛙character.center = changefrogdata.frog控制器中心;
            青蛙character.height = changefrogdata.forgHight;
            赋予模型TF.localScale = changefrogdata.frog模型scale;

            巨大化 = true;
        }
    }

    public void On小型化()
    {
        if (巨大化 == true)
        {
            设定舌头长度 = initialfrogdata.frog舌头长度;
            青蛙character.radius = initialfrogdata.frog控制器半径;
            青蛙character.center = initialfrogdata.frog控制器中心;
            青蛙character.height = initialfrogdata.forgHight;
            赋予模型TF.localScale = initialfrogdata.frog模型scale;

            巨大化 = false;
        }
    }

    /// <summary>
    /// The active check stops overlapping Invoke timers: while the effect is showing, further flies
    /// do not extend it.
    /// </summary>
    public void OnEatFly()
    {
        if (获取青蛙特效.texiaos[4].activeSelf == false)
        {
            获取青蛙特效.texiaos[4].SetActive(true);
            Invoke("OnResetEatParticle", 2f);
        }
    }

    void OnResetEatParticle()
    {
        获取青蛙特效.texiaos[4].SetActive(false);
    }

    /// <summary>
    /// A speed of 0 uses the defaults (80 units/s for 0.4 s). Any other value uses the given speed
    /// and duration. Both switch hops to the higher walking height and swap effect 1 for effect 2.
    /// </summary>
    public void On爆速度(int 速度, float 持续时间)
    {
        if (爆速度 == false)
        {
            if (速度 == 0)
            {
                设定行走高度[0] = 设定行走高度[2];
                爆发速度[0] = 爆发速度[1];
                爆发速度持续[0] = 爆发速度持续[1];
                爆速度 = true;
                mainc.主C.OnAudioSourcePlayOneShot("青蛙飞声音");
            }
            else
            {
                设定行走高度[0] = 设定行走高度[2];
                爆发速度[0] = 速度;
                爆发速度持续[0] = 持续时间;
                爆速度 = true;
            }
            获取青蛙特效.texiaos[1].SetActive(false);
            获取青蛙特效.texiaos[2].SetActive(true);
        }
    }

    void On爆速度over()
    {
        if (爆速度)
        {
            // On expiry it drops to plain walking speed (x = 16 × 1 = 16, y = 0) and copies it
            // into lastmove so the motion blend does not ease from the boost speed. It also
            // restores the effects and spawns a copy of effect 3.
            if (爆发速度持续[0] > 0f)
            {
                爆发速度持续[0] -= Time.deltaTime;
            }
            else
            {
                nextmove.y = 0f;
                nextmove.x = 设定初始跳跃力度 * 设定行走力度;
                lastmove.y = nextmove.y;
                lastmove.x = nextmove.x;
                设定行走高度[0] = 设定行走高度[1];
                爆发速度持续[0] = 0f;
                爆速度 = false;
                获取青蛙特效.texiaos[2].SetActive(false);
                获取青蛙特效.texiaos[1].SetActive(true);
                Instantiate(获取青蛙特效.texiaos[3], transform.position, Quaternion.identity);
            }
        }
    }

    /// <summary>
    /// Ends a boost without touching velocity, because the jump that calls it sets its own nextmove
    /// right after.
    /// </summary>
    void OnStopFly()
    {
        设定行走高度[0] = 设定行走高度[1];
        爆发速度持续[0] = 0f;
        爆速度 = false;
        获取青蛙特效.texiaos[1].SetActive(true);
        获取青蛙特效.texiaos[2].SetActive(false);
        Instantiate(获取青蛙特效.texiaos[3], transform.position, Quaternion.identity);
    }

    void OnSkillCD()
    {
        On爆速度over();

        // Counts down the endless position-recording cooldown used in OnControllerColliderHit.
        if (collectTimes[0] > 0f)
        {
            collectTimes[0] -= Time.deltaTime;
        }
    }

    void OnMove()
    {
        // The blend factor climbs to 1 over about one second after a reset. lastmove is
        // overwritten with nextmove at the end of every call, so the blend mostly affects the
        // first step after something else changes nextmove.
        if (设定移动插值 < 1f)
        {
            设定移动插值 += Time.deltaTime;
        }
        if (当前身体状态 == 身体状态.摆动)
        {
            mymove = nextmove;
            // During a swing nextmove already holds the exact displacement to the target point, so
            // it is not scaled by deltaTime.
            青蛙character.Move(mymove);
        }
        else
        {
            mymove = Vector3.Lerp(lastmove, nextmove, 设定移动插值);
            // Gravity is applied after mymove is taken, so it only affects the next step.
            nextmove.y -= setgravity * Time.smoothDeltaTime;
            青蛙character.Move(mymove * Time.deltaTime);
        }
        lastmove = nextmove;
    }

    void OnFixedMove()
    {
        if (设定移动插值 < 1f)
        {
            设定移动插值 += Time.deltaTime;
        }
        if (当前身体状态 == 身体状态.摆动)
        {
            mymove = nextmove;
            青蛙character.Move(mymove);
        }
        else
        {
            mymove = Vector3.Lerp(lastmove, nextmove, 设定移动插值);
            // Same as OnMove, but inside FixedUpdate, where Time.deltaTime returns the fixed step.
            nextmove.y -= setgravity * Time.deltaTime;
            青蛙character.Move(mymove * Time.deltaTime);
        }
        lastmove = nextmove;
    }

    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        // The contact offset is taken in XY and divided by the controller radius, so its
        // components fall roughly in −1..1. Example: radius 0.5 and a contact 0.4 below the center
        // gives y = −0.8, which counts as ground.
        var point1 = new Vector2(hit.point.x, hit.point.y);
        var point2 = new Vector2(transform.position.x, transform.position.y);
        var pspo = point1 - point2;
        pspo /= charactorradius;

        if (hit.transform.tag == "地面" || hit.transform.tag == "跷跷板")
        {
            // Contact with layer 10 on a ground or seesaw object kills the frog before any landing
            // logic runs.
            if (hit.gameObject.layer == 10)
            {
                On死亡();
            }
            else
            {
                if (hit.transform.tag == "跷跷板")
                {
                    hit.transform.GetComponent<qiaoqiaoban>().OnBodyHit(hit.point);
                }
                else
                {
                    if (isEndLess)
                    {
                        // At most every 2 s of ground contact, the position is recorded. Once 5
                        // are stored, entries shift one slot toward the front and the newest goes
                        // in the last slot.
                        if (collectTimes[0] <= 0f)
                        {
                            collectTimes[0] += collectTimes[1];
                            if (allendlessPos.Count < endlesscount)
                            {
                                allendlessPos.Add(transform.position);
                            }
                            else
                            {
                                for (int i = 0; i < endlesscount; i++)
                                {
                                    if (i + 1 < endlesscount)
                                    {
                                        allendlessPos[i] = allendlessPos[i + 1];
                                    }
                                    else
                                    {
                                        allendlessPos[i] = transform.position;
                                    }
                                }
                            }
                        }
                    }
                }
                mainc.主C.On开始减速跟随();
                mainc.主C.On镜头拉回();
                if (pspo.y < -0.6f)
                {
                    // From rest, a hop starts with y = 12 × 0.35 = 4.2 and x = 16. The two run
                    // animations alternate through run0.
                    if (当前身体状态 == 身体状态.静态)
                    {
                        nextmove.y = 设定初始跳跃高度 * 设定行走高度[0];
                        nextmove.x = 设定初始跳跃力度 * 设定行走力度;
                        角色碰撞帧数保护[0] = 0;
                        if (run0)
                        {
                            run0 = false;
                            赋予身体动画状态机.Play("frogrun1");
                        }
                        else
                        {
                            run0 = true;
                            赋予身体动画状态机.Play("frogrun");
                        }
                        当前身体状态 = 身体状态.行走;
                    }
                    else if (当前身体状态 == 身体状态.行走)
                    {
                        // Re-hops only after more than 3 frames in 行走, so the contact from the
                        // previous hop cannot retrigger it. Jumps are reset, and lastmove is also
                        // set so the blend starts from the new hop.
                        if (角色碰撞帧数保护[0] > 角色碰撞帧数保护[1])
                        {
                            跳跃次数 = 0;
                            nextmove.y = 设定初始跳跃高度 * 设定行走高度[0];
                            nextmove.x = 设定初始跳跃力度 * 设定行走力度;
                            lastmove.y = nextmove.y;
                            lastmove.x = nextmove.x;
                            角色碰撞帧数保护[0] = 0;
                            if (run0)
                            {
                                run0 = false;
                                赋予身体动画状态机.Play("frogrun1");
                            }
                            else
                            {
                                run0 = true;
                                赋予身体动画状态机.Play("frogrun");
                            }
                            当前身体状态 = 身体状态.行走;
                        }
                    }
                    else if (当前身体状态 == 身体状态.跳)
                    {
                        if (角色碰撞帧数保护[0] > 角色碰撞帧数保护[1])
                        {
                            跳跃次数 = 0;
                            nextmove.y = 设定初始跳跃高度 * 设定行走高度[0];
                            nextmove.x = 设定初始跳跃力度 * 设定行走力度;
                            角色碰撞帧数保护[0] = 0;
                            if (run0)
                            {
                                run0 = false;
                                赋予身体动画状态机.Play("frogrun1");
                            }
                            else
                            {
                                run0 = true;
                                赋予身体动画状态机.Play("frogrun");
                            }
                            当前身体状态 = 身体状态.行走;
                        }
                    }
                    else if (当前身体状态 == 身体状态.摆动)
                    {
                        // Landing while swinging ends both machines in their 摆动收 states. The body
                        // keeps the existing 摆动收时间[1] duration.
                        跳跃次数 = 0;
                        摆动收时间[0] = 0f;
                        收舌时间[1] = 0f;
                        赋予舌头线.positionCount = 2;
                        当前身体状态 = 身体状态.摆动收;
                        当前舌头状态 = 舌头状态.摆动收;
                    }
                    else if (当前身体状态 == 身体状态.摆动断)
                    {
                        摆动收时间[0] = 0f;
                        摆动收时间[1] = 0.2f;
                        当前身体状态 = 身体状态.摆动收;
                    }
                }
                else if (pspo.y > 0.65f)
                {
                    if (当前身体状态 == 身体状态.摆动)
                    {
                        收舌时间[1] = 0f;
                        赋予舌头线.positionCount = 2;
                        Vector3[] setTLSpos = new Vector3[] { Vector3.zero, Vector3.zero };
                        赋予舌头线.SetPositions(setTLSpos);
                        吐舌时间[1] = 0f;
                        当前舌头状态 = 舌头状态.静止;
                        nextmove.y = -设定初始跳跃高度 * 0.3f;
                        nextmove.x = 设定初始跳跃力度 * 摆动断开动能力度;
                        摆动收时间[0] = 0f;
                        摆动收时间[1] = 0.8f;
                        当前身体状态 = 身体状态.摆动断;
                        OnFixedRun = true;
                    }
                    else
                    {
                        nextmove.y = -设定初始跳跃高度 * 0.3f;
                    }
                }
                else if (pspo.x > 0.8f)
                {
                    nextmove.y -= setgravity * Time.deltaTime;
                    nextmove.x += Time.deltaTime * 0.01f;
                }
            }
        }
    }

    public void On死亡()
    {
        if (SceneManager.GetActiveScene().name == "endless2" || SceneManager.GetActiveScene().name == "endless")
        {
            Debug.Log("统计无尽结束");
            AppLogger.onSubEnd("8888");
        }
        else
        {
            Debug.Log("统计关卡失败");
            AppLogger.onPassFail(false);
            Debug.Log("统计关卡结束");
            AppLogger.onSubEnd(SceneManager.GetActiveScene().name.Substring(3));
        }
        // The full-screen ad is skipped when the PlayerPrefs key "Commodity6" exists.
        if (PlayerPrefs.HasKey("Commodity" + 6.ToString()) == false)
        {
            if (PlayerPrefs.HasKey("Commodity" + 6.ToString()) == false)
            {
                Debug.Log("失败全屏广告");
                GuanGao.ShowFullScreenVideoAd();
            }
        }
        if (isEndLess)
        {
            mainc.主C.OnUpdateScores();
            // With fewer than 3 stored positions the newest is used; otherwise index Count % 2,
            // which is 1 for 3 or 5 entries and 0 for 4.
            if (allendlessPos.Count < 3)
            {
                mainc.主C.OndeathOnEndless(allendlessPos[allendlessPos.Count - 1], transform.position);
            }
            else
            {
                mainc.主C.OndeathOnEndless(allendlessPos[allendlessPos.Count % 2], transform.position);
            }
        }
        else
        {
            mainc.主C.On死亡结束游戏();
        }
        
        // Effect 0 is unparented before the frog is destroyed, so it stays in the scene
        // afterwards.
        GameObject teX = 获取青蛙特效.texiaos[0];
        teX.transform.SetParent(null);
        teX.SetActive(true);
        enabled = false;
        Destroy(gameObject);
    }

    public void OnEndPoit()
    {
        Destroy(获取青蛙特效.texiaos[1]);
        Invoke("OnDestroyMytexiao", 1.5f);
        // Hides the tongue and disables this component, which stops Update, LateUpdate and
        // FixedUpdate. The ad button is shown only when GuanGao.rewardAd is not null.
        赋予舌头线.positionCount = 2;
        Vector3[] setTLSpos = new Vector3[] { Vector3.zero, Vector3.zero };
        赋予舌头线.SetPositions(setTLSpos);
        enabled = false;
        Debug.Log("判断是否有广告，显示加金币按钮");
        if (GuanGao.rewardAd != null)
        {
            mainc.主C.赋予控制组件.OnSetShowPlayAds(true);
        }
        else
        {
            mainc.主C.赋予控制组件.OnSetShowPlayAds(false);
        }
    }

    void OnDestroyMytexiao()
    {
        Destroy(获取青蛙特效.texiaos[1]);
    }

    /// <summary>
    /// Picks a point on the segment from the hit point toward the tongue origin at the given ratio;
    /// with ratio 0.45 over 10 units it is 4.5 units from the hit. That point, the hit point and
    /// the angle are then passed to bezier.GetAnticlockwiseRotation.
    /// </summary>
    Vector3 On控制点选定(float 比例, float 弧度, Vector3 舌头起点, Vector3 舌头碰撞点)
    {
        Vector3 chazhi = 舌头起点 - 舌头碰撞点;
        Vector3 jianjuzhongdian = 舌头碰撞点 + chazhi * 比例;
        Vector3 p = bezier.GetAnticlockwiseRotation(弧度, jianjuzhongdian, 舌头碰撞点);
        return p;
    }
}
