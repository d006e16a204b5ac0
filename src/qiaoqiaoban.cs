/*
 * Spins a board about its z axis when the frog's tongue or body touches it. It stays disabled
 * otherwise, so Update runs only while a motion is under way. OnTongueHit stores the frog
 * controller and its hit and start points, picks a side and enables the component. Each frame
 * Onruntime turns the board and, while a frog is attached, writes the rotated points back into
 * that controller. OnBodyHit plays a one-second tilt instead. Onrestting, hooked to zhonglei's
 * mybiuldrestting event, clears the stored angles and points.
 */
using UnityEngine;

/// <summary>
/// 敲敲板
/// </summary>
public class qiaoqiaoban : MonoBehaviour
{
    frogcontroller0 thefrogctl;
    public bool left=false;
    public bool right=false;
    public bool enter=false;
    public float 旋转速度=10;
    public Vector3 thehitpoit;
    public Vector3 thestartpos;
    public float 弧度;
    public float 当前速度;
    public Vector3 初始欧拉角;
    public Vector3 旋转欧拉角;
    public bool step=false;
    public bool stepleft=false;
    public bool stepright=false;
    public float[] steptime=new float[]{0,1};
    public float stepspeed=5;
    void Awake()
    {
        // 注册重置事件
        zhonglei _zhonglei=this.GetComponent<zhonglei>();
        if (_zhonglei!=null)
        {
            _zhonglei.mybiuldrestting+=Onrestting;
        }
    }
    void Start()
    {
        thefrogctl=null;
        this.enabled=false;
        初始欧拉角=this.transform.eulerAngles;
    }

    void Update()
    {
        Onruntime();
    }
    /// <summary>
    /// 舌头接触
    /// </summary>
    /// <param name="frogctl"></param>
    public bool OnTongueHit(frogcontroller0 frogctl) 
    {
        
        bool isleft=false;
        enter=true;
        thefrogctl=frogctl;
        thehitpoit=frogctl.hitpoit;
        thestartpos=frogctl.startpos;
        // A hit left of the board's centre sets left, any other hit sets right. The caller gets
        // the same answer back.
        if (thehitpoit.x<this.transform.position.x)
        {
            left=true;
            isleft=true;
        }
        else
        {
            right=true;
            isleft=false;
        }
        this.enabled=true;
        return isleft;
    }
    /// <summary>
    /// 青蛙身体接触
    /// </summary>
    public void OnBodyHit(Vector3 hitpoit)
    {
        step=true;
        if (hitpoit.x<this.transform.position.x)
        {
            stepleft=true;
            stepright=false;
        }
        else
        {
            stepleft=false;
            stepright=true;
        }
        this.enabled=true;
    }
    /// <summary>
    /// 舌头离开
    /// </summary>
    public float OnLeave() 
    {
        enter=false;
        float tempdis=Vector3.Distance(this.transform.position,thehitpoit);
        // Normalises the distance by half the x scale: scale 4 and distance 1 give 0.5.
        tempdis/=this.transform.localScale.x*0.5f;
        return tempdis;
    }
    /// <summary>
    /// 当前正在运行的逻辑
    /// </summary>
    private void Onruntime() 
    {
        if (left)
        {
            // Speeds up by 旋转速度 per second until the board is 90 degrees past its baseline, then
            // brakes twice as fast. Speed is in degrees per frame, so the spin depends on frame
            // rate.
            if (旋转欧拉角.z<90)
            {
                当前速度+=Time.deltaTime*旋转速度;
            }
            else
            {
                if (当前速度>0)
                {
                    当前速度-=Time.deltaTime*旋转速度*2;
                }
                else 
                {
                    // Once stopped, the current angle becomes the new baseline. The component
                    // switches off only if the tongue has already left.
                    初始欧拉角=this.transform.eulerAngles;
                    旋转欧拉角=Vector3.zero;
                    当前速度=0;
                    left=false;
                    if (enter==false)
                    {
                        thefrogctl=null;
                        this.enabled=false;
                    }
                    return;
                }
            }
            this.transform.Rotate(new Vector3(0,0,当前速度));
            if (thefrogctl)
            {
                旋转欧拉角=this.transform.eulerAngles-初始欧拉角;
                // eulerAngles lie in 0..360, so the difference is wrapped: baseline 50 and current
                // 10 give -40, stored as 320.
                if (旋转欧拉角.z<0) 旋转欧拉角.z+=360;
                弧度=旋转欧拉角.z*Mathf.Deg2Rad;
                // Both points are rotated from the values stored at the hit by the total angle
                // since the baseline, so errors do not pile up across frames.
                Vector3 temphit=bezier.GetAnticlockwiseRotation(弧度,thehitpoit,this.transform.position);
                Vector3 tempstart=bezier.GetAnticlockwiseRotation(弧度,thestartpos,this.transform.position);
                thefrogctl.hitpoit=temphit;
                thefrogctl.startpos=tempstart;
            }
        }
        if (right)
        {
            // Spins the other way at half the acceleration. A relative angle of exactly 0 keeps
            // the first frame accelerating, and once the angle drops to 270, that is 90 degrees
            // turned, it brakes at twice the rate.
            if (旋转欧拉角.z>270||旋转欧拉角.z==0)
            {
                当前速度-=Time.deltaTime*旋转速度*0.5f;
            }
            else
            {
                if (当前速度<0)
                {
                    当前速度+=Time.deltaTime*旋转速度*2;
                }
                else 
                {
                    初始欧拉角=this.transform.eulerAngles;
                    旋转欧拉角=Vector3.zero;
                    当前速度=0;
                    right=false;
                    if (enter==false)
                    {
                        thefrogctl=null;
                        this.enabled=false;
                    }
                }
            }
            this.transform.Rotate(new Vector3(0,0,当前速度));
            if (thefrogctl)
            {
                旋转欧拉角=this.transform.eulerAngles-初始欧拉角;
                if (旋转欧拉角.z<0) 旋转欧拉角.z+=360;
                弧度=旋转欧拉角.z*Mathf.Deg2Rad;
                Vector3 temphit=bezier.GetAnticlockwiseRotation(弧度,thehitpoit,this.transform.position);
                Vector3 tempstart=bezier.GetAnticlockwiseRotation(弧度,thestartpos,this.transform.position);
                // With only right set, only the hit point follows the board. The start point moves
                // only when left is also set.
                if (left)
                {
                    thefrogctl.hitpoit=temphit;
                    thefrogctl.startpos=tempstart;
                }
                else 
                {
                    thefrogctl.hitpoit=temphit;
                }
            }
        }
        if (step)
        {
            if (stepleft)
            {
                // A left step tilts by stepspeed times elapsed time each frame for one second, so
                // the tilt speeds up. A right step counts elapsed time down to -1 to tilt the
                // other way.
                if (steptime[0]<steptime[1])
                {
                    steptime[0]+=Time.deltaTime;
                    this.transform.Rotate(new Vector3(0,0,stepspeed*steptime[0]));
                }
                else 
                {
                    steptime[0]=0;
                    stepleft=false;
                    step=false;
                    this.enabled=false;
                }
            }
            else if (stepright)
            {
                if (steptime[0]>-steptime[1])
                {
                    steptime[0]-=Time.deltaTime;
                    this.transform.Rotate(new Vector3(0,0,stepspeed*steptime[0]));
                }
                else 
                {
                    steptime[0]=0;
                    stepleft=false;
                    step=false;
                    this.enabled=false;
                }
            }
        }
    }
    private void Onrestting()
    {
        // Puts the board back to zero rotation and forgets the stored points and baseline. Speed
        // and side flags are left as they are.
        this.transform.localEulerAngles=Vector3.zero;
        thehitpoit=Vector3.zero;
        thestartpos=Vector3.zero;
        弧度=0;
        初始欧拉角=Vector3.zero;
    }
}
