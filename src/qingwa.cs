/*
 * Drives a frog each frame: On控制 turns mouse clicks into jump and tongue requests, then On青蛙功能
 * advances two separate state machines, one for the body and one for the tongue. Left clicks allow
 * at most two jumps until a ground trigger resets 跳跃次数. A right click extends the tongue, which
 * raycasts along its length and, on hitting a collider tagged 地面1 or 地面2, switches both machines
 * into swinging around the hit point. Touching ground during a swing starts a timed retraction,
 * after which the frog is rotated to match 当前层面.
 */
using UnityEngine;

public class qingwa : MonoBehaviour
{
    public enum 身体状态
    {
        静态,
        跳,
        跳落,
        摆动,
        摆动收,
        转身
    }
    public 身体状态 当前身体状态 = 身体状态.跳落;
    public Animator 赋予身体动画状态机;
    public Animator 赋予舌头动画状态机;
    public AnimatorStateInfo 获取身体动画状态信息;
    public AnimatorStateInfo 获取舌头动画状态信息;
    public enum 舌头状态
    {
        静止,
        吐,
        摆动,
        吐收,
        摆动收
    }
    public 舌头状态 当前舌头状态 = qingwa.舌头状态.静止;
    public LineRenderer 赋予舌头线;
    public int 跳跃次数 = 0;
    public float 设定舌头长度 = 6.0f;
    /// <summary>
    /// Element 0 is the duration in seconds and element 1 the elapsed time, accumulated while
    /// extending and zeroed when a retraction finishes.
    /// </summary>
    public float[] 吐舌时间 = new float[] { 0.15f, 0f };
    /// <summary>
    /// Same layout as 吐舌时间; element 1 is zeroed before each retraction starts, so every retraction
    /// animates over the full duration.
    /// </summary>
    public float[] 收舌时间 = new float[] { 0.2f, 0f };
    public Vector3 ceshi = new Vector3(1,0,0);
    /// <summary>
    /// Angles are in radians: element 0 is copied into element 1 at each hook, and element 1 then
    /// accumulates as the current swing angle.
    /// </summary>
    public float[] 摆动角度 = new float[] { -0.1f,0f};//记录角度大小  第一数值 起始角度
    public float 摆动速率 = 1;//减去时间赋值
    public float 摆动倍率 = 3;
    /// <summary>
    /// Chooses whether the swing speed falls or rises once the angle passes its limit.
    /// </summary>
    public bool 重力反应用 = false;
    public Vector3 hitpoit;
    public Vector3 startpos;
    /// <summary>
    /// Stays null until the first ground trigger; while swinging, null is treated like 地面1.
    /// </summary>
    string 当前层面;// 判断青蛙所处的世界如 地面1 地面2

    // Start is called before the first frame update
    void Start()
    {
        
    }


    // Update is called once per frame
    void Update()
    {
        On控制();
        On青蛙功能();
    }
    void On控制()
    {
        // Jumps need the tongue at rest; once 跳跃次数 reaches 2, further clicks do nothing until a
        // ground trigger sets it back to 0.
        if (Input.GetMouseButtonDown(0) && 当前舌头状态 == 舌头状态.静止)
        {
            if (跳跃次数 == 0)
            {
                跳跃次数++;
                当前身体状态 = qingwa.身体状态.跳;
                赋予身体动画状态机.Play("tiao0");
            }
            else if (跳跃次数 == 1)
            {
                跳跃次数++;
                当前身体状态 = qingwa.身体状态.跳;
                赋予身体动画状态机.Play("tiao1");

            }
        }
        else if (Input.GetMouseButtonDown(1))
        {
            if (当前舌头状态 == 舌头状态.静止)
            {
                赋予舌头动画状态机.Play("tu");
                当前舌头状态 = 舌头状态.吐;
            }              
        }
        
    }
    void On青蛙功能()
    {
        switch (当前身体状态)
        {
            case 身体状态.静态:
                break;
            case 身体状态.跳:
                获取身体动画状态信息 = 赋予身体动画状态机.GetCurrentAnimatorStateInfo(0);
                // Waits for the jump clip to finish one full play (normalizedTime of 1) before
                // switching to the falling clip; the falling state then waits for OnTriggerEnter.
                if (获取身体动画状态信息.IsName("tiao0") || 获取身体动画状态信息.IsName("tiao1"))
                {
                    if (获取身体动画状态信息.normalizedTime >= 1.0f)
                    {
                        赋予身体动画状态机.Play("tiaoluo");
                        当前身体状态 = qingwa.身体状态.跳落;
                    }
                }
                break;
            case 身体状态.跳落:
                break;
            case 身体状态.摆动:
                // Below 2 radians the speed grows by 1 per second; beyond it, it changes by 摆动倍率
                // per second, so with the default 3 and 重力反应用 set it drops by 3 per second and can
                // go negative, reversing the swing.
                if (摆动角度[1] < 2)
                {//角度最大限制
                    摆动速率 += Time.deltaTime;
                }
                else
                {                    
                    if (重力反应用)
                    {
                        摆动速率 -= Time.deltaTime * 摆动倍率;
                    }
                    else {
                        摆动速率 += Time.deltaTime * 摆动倍率;
                    }                   
                }                
                // Rotates startpos about hitpoit by the current angle: counterclockwise for 地面1 or
                // no layer, clockwise otherwise. For an offset of (-1, 0) from the hit point and
                // an angle of π/2, the first branch targets hitpoit plus (0, -1), the second
                // hitpoit plus (0, 1).
                if (当前层面 == null || 当前层面== "地面1")
                {
                    摆动角度[1] += Time.deltaTime * 摆动速率;
                    float x = ((startpos.x - hitpoit.x) * Mathf.Cos(摆动角度[1]) -
                         (startpos.y - hitpoit.y) * Mathf.Sin(摆动角度[1]) + hitpoit.x);
                    float y = ((startpos.x - hitpoit.x) * Mathf.Sin(摆动角度[1]) +
                         (startpos.y - hitpoit.y) * Mathf.Cos(摆动角度[1]) + hitpoit.y);

                    Vector3 t = new Vector3(x, y, transform.position.z);
                    // Moves a tenth of the way to the arc point each frame, so the frog trails the
                    // arc and the lag depends on frame rate.
                    transform.position = Vector3.Lerp(transform.position, t, 0.1f);
                }
                else
                {
                    摆动角度[1] += Time.deltaTime * 摆动速率;
                    float x = (
                        (startpos.x - hitpoit.x) * Mathf.Cos(摆动角度[1]) +
                         (startpos.y - hitpoit.y) * Mathf.Sin(摆动角度[1]) + hitpoit.x);
                    float y = (
                        -(startpos.x - hitpoit.x) * Mathf.Sin(摆动角度[1]) +
                         (startpos.y - hitpoit.y) * Mathf.Cos(摆动角度[1]) + hitpoit.y);

                    Vector3 t = new Vector3(x, y, transform.position.z);
                    transform.position = Vector3.Lerp(transform.position, t, 0.1f);
                }
                break;
            case 身体状态.摆动收:
                break;
            case 身体状态.转身:
                break;
        }
        switch (当前舌头状态)
        {
            case 舌头状态.静止:
                break;
            case 舌头状态.吐:
                {
                Vector3 mouth = this.赋予舌头线.transform.position;

                // TransformPoint applies the line transform's rotation and scale, so the tongue
                // points along its local x axis and its world length is 设定舌头长度 scaled by that
                // transform.
                Vector3 tip = this.赋予舌头线.transform.TransformPoint(Vector3.right * 设定舌头长度);

                Vector3[] linePoints = new Vector3[2] { mouth, tip };

                this.赋予舌头线.SetPositions(linePoints);
                float tongueLength = Vector3.Distance(mouth,tip);//舌头长度

                Vector3 dirToTarget = tip - mouth; //方向

                RaycastHit hit;
                // Casts along the drawn tongue for its world length; only colliders tagged 地面1 or
                // 地面2 start a swing, other hits are just logged.
                if (Physics.Raycast(mouth, dirToTarget, out hit, tongueLength))
                {//射线检测
                    if (hit.collider != null)
                    {
                        Debug.Log("hit.name: " + hit.collider.name);
                       
                        if (hit.collider.tag== "地面1" || hit.collider.tag == "地面2")
                        {                           
                            // The hit point becomes the pivot and the current position the arc
                            // start, and the angle and speed are reset so every swing begins
                            // alike.
                            hitpoit = hit.point;
                            startpos = transform.position;
                            摆动角度[1] = 摆动角度[0];
                            摆动速率 = 1;
                            赋予身体动画状态机.Play("baidong");
                            当前身体状态 = qingwa.身体状态.摆动;
                            当前舌头状态 = qingwa.舌头状态.摆动;
                        }
                        
                    }                   
                }
                // The tongue stays out for 吐舌时间[0] seconds, 0.15 by default, then retraction
                // begins with its elapsed time cleared.
                if(吐舌时间[0]> 吐舌时间[1])
                {
                    吐舌时间[1] += Time.deltaTime;
                }
                else
                {
                    收舌时间[1] = 0;
                    当前舌头状态 = qingwa.舌头状态.吐收;
                }
                
                break;
                }
            case 舌头状态.摆动:
                {
                // While swinging, the tongue is redrawn at full length along the line transform
                // each frame rather than toward hitpoit.
                Vector3 mouth = this.赋予舌头线.transform.position;

                Vector3 tip = this.赋予舌头线.transform.TransformPoint(Vector3.right * 设定舌头长度);

                Vector3[] linePoints = new Vector3[2] { mouth, tip };

                this.赋予舌头线.SetPositions(linePoints);

                break;
                }
            case 舌头状态.吐收:
                // Retraction slides the tip toward the mouth by elapsed over duration; with the
                // default 0.2 s, after 0.1 s the tip sits halfway.
                if (收舌时间[0] > 收舌时间[1])
                {
                    收舌时间[1] += Time.deltaTime;

                    Vector3 mouth = this.赋予舌头线.transform.position;

                    Vector3 tip = this.赋予舌头线.transform.TransformPoint(Vector3.right * 设定舌头长度);

                    Vector3 retractedTip = Vector3.Lerp(tip, mouth, (收舌时间[1] / 收舌时间[0]));

                    Vector3[] linePoints = new Vector3[2] { mouth, retractedTip };

                    this.赋予舌头线.SetPositions(linePoints);
                }
                else
                {
                    // Clearing the extension timer lets the next right click extend for the full
                    // time; putting both points at the origin hides the line.
                    吐舌时间[1] = 0;
                    Vector3[] linePoints = new Vector3[2] { Vector3.zero, Vector3.zero };

                    this.赋予舌头线.SetPositions(linePoints);
                    当前舌头状态 = qingwa.舌头状态.静止;
                }                
                break;
            case 舌头状态.摆动收:
                if (收舌时间[0] > 收舌时间[1])
                {
                    收舌时间[1] += Time.deltaTime;
                    Debug.Log("进入摆动收");
                    Vector3 mouth = this.赋予舌头线.transform.position;

                    Vector3 tip = this.赋予舌头线.transform.TransformPoint(Vector3.right * 设定舌头长度);

                    Vector3 retractedTip = Vector3.Lerp(tip, mouth, (收舌时间[1] / 收舌时间[0]));

                    Vector3[] linePoints = new Vector3[2] { mouth, retractedTip };

                    this.赋予舌头线.SetPositions(linePoints);
                }
                else
                {
                    Debug.Log("摆动收结束 转 zhuanxiang");
                    吐舌时间[1] = 0;
                    Vector3[] linePoints = new Vector3[2] { Vector3.zero, Vector3.zero };

                    this.赋予舌头线.SetPositions(linePoints);
                    // Facing comes from the last ground layer: 地面2 flips the frog to (0, 180,
                    // 180), any other value restores zero rotation.
                    if (当前层面 == "地面2")
                    {
                        transform.eulerAngles = new Vector3(0, 180, 180);
                    }
                    else
                    {
                        transform.eulerAngles = new Vector3(0, 0, 0);
                    }                   
                    // The body state stays 摆动收, which On青蛙功能 does nothing for, until a later
                    // left-click jump replaces it.
                    当前舌头状态 = qingwa.舌头状态.静止;
                }
                break;
        }
    }

	private void OnTriggerEnter(Collider other)
	{
        Debug.Log(other.transform.name);
		if ((other.transform.tag == "地面1" || other.transform.tag == "地面2") )
		{
            // 当前层面 follows the tag of the latest ground trigger, which also picks the swing
            // direction and the final facing.
            if (当前层面 != other.transform.tag)
            {
                当前层面 = other.transform.tag;
            }
            // Landing from either jump phase resets the jump count and plays the standing clip.
            if (当前身体状态 == qingwa.身体状态.跳)
			{
                跳跃次数 = 0;
				赋予身体动画状态机.Play("zhan");
                当前身体状态 = qingwa.身体状态.静态;
            }
            else if(当前身体状态== qingwa.身体状态.跳落)
            {
                跳跃次数 = 0;
                赋予身体动画状态机.Play("zhan");
                当前身体状态 = qingwa.身体状态.静态;
            }
            else if(当前身体状态 == qingwa.身体状态.摆动)
            {
                跳跃次数 = 0;
                收舌时间[1] = 0;
                赋予身体动画状态机.Play("baidongshou");
                当前身体状态 = qingwa.身体状态.摆动收;
                当前舌头状态 = qingwa.舌头状态.摆动收;
            }
		}
    }
}
