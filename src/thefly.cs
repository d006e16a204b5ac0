/*
 * Moves an activated fly along its own forward direction each frame. OnStartFlying, called from
 * startgame, activates it and starts a looping sound that fades with distance to the frog. A
 * forward raycast sets the pitch manoeuvre to 压低 when the hit object is above the fly and to 抬升
 * otherwise, and Onflyvariety then pitches away until the ray is clear and levels out. Between
 * manoeuvres a timer picks a random roll (侧翼) or spin (旋转), applied to mymodeltf only. Touching a
 * "player"-tagged trigger, or OnTongueEnter, reports the fly to startgame and destroys it.
 */
using UnityEngine;

public class thefly : MonoBehaviour {
    public enum 模式
    {
        普通,加速
    }
    public enum 花式
    {
        无,抬升,压低,侧翼,旋转
    }
    /// <summary>
    /// Must be assigned, since both eat handlers call it.
    /// </summary>
    public startgame mystartgame;
    public Transform mymodeltf;
    public AudioSource myaudiosource;
    public AudioClip myaudioclip;

    public float sourcevolume = 0.3f;

    //飞行状态
    public float flyspeed = 15;
    public float accelerate = 1f;
    public float thecheckdist = 25;//检测前方距离
    public 模式 飞行模式 = 模式.普通;
    //表演花式
    public float[] varietytimes = new float[] { 0, 4, 4 };
    public 花式 飞行花式 = 花式.无;//1:抬升,2:压低,3:侧翼,4:旋转
    /// <summary>
    /// [0] is the current slerp rate toward 侧翼矩阵; [1] is the base it is randomised from.
    /// </summary>
    public float[] 侧翼速度 = new float[] { 0, 0.5f };
    public Quaternion 侧翼矩阵;
    /// <summary>
    /// [0] is the accumulated degrees applied per frame, [1] its growth per second, and [2] the
    /// base for [1].
    /// </summary>
    public float[] 旋转速度 = new float[] { 0, 3, 3 };

    //获取玩家物体
    Transform frogtransform;

    void Awake()
    {
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        Onflying();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "player")
        {
            Debug.Log("frog will eat me! help!");
            mystartgame.OnEatTheFly(transform);
            Destroy(gameObject);
        }
    }

    public void OnTongueEnter()
    {
        Debug.Log("frog will eat me! help!");
        mystartgame.OnEatTheFly(transform);
        Destroy(gameObject);
    }
    public void OnStartFlying()
    {
        frogtransform = mainc.主C.获取青蛙控制.transform;
        gameObject.SetActive(true);
        myaudiosource.clip = myaudioclip;
        myaudiosource.Play();
        myaudiosource.loop = true;
    }
    void Onflying()
    {
        if (frogtransform != null)
        {
            float distace = Vector3.Distance(transform.position, frogtransform.position);
            // Linear fade to silence at 170 units. For example, 85 units gives (1 - 0.5) * 0.3 =
            // 0.15.
            myaudiosource.volume = Mathf.Clamp((1f - distace / 170) * sourcevolume, 0, sourcevolume);
        }
        Onflywayrevise();
        Onflyvariety();
        switch (飞行模式)
        {
            // 普通 pins z to 0 after each step, keeping the fly in that plane; 加速 raises flyspeed by
            // accelerate per second and leaves z free.
            case 模式.普通:
                transform.Translate(transform.forward * Time.deltaTime * flyspeed, Space.World);
                transform.position = new Vector3(transform.position.x, transform.position.y, 0);
                break;
            case 模式.加速:
                flyspeed += Time.deltaTime * accelerate;
                transform.Translate(transform.forward * Time.deltaTime * flyspeed, Space.World);
                break;
        }
    }

    void Onflywayrevise()
    {//检测前方地形改变方向
        RaycastHit myhit;
        if (Physics.Raycast(transform.position, transform.forward, out myhit, thecheckdist))
        {
            if (myhit.transform.tag != "player")
            {
                // Compares the hit object's pivot height, not the hit point.
                if (myhit.transform.position.y > transform.position.y)
                {
                    if (飞行花式 != 花式.压低)
                    {
                        飞行花式 = 花式.压低;
                    }
                }
                else
                {
                    if (飞行花式 != 花式.抬升)
                    {
                        飞行花式 = 花式.抬升;
                    }
                }
            }
        }
    }

    void Onflyvariety()
    {
        RaycastHit myhit;
        switch (飞行花式)
        {
            case 花式.无:
                if (varietytimes[0] < varietytimes[1])
                {
                    varietytimes[0] += Time.deltaTime;
                    // While idle, the model's x rotation eases back toward 0.
                    if (mymodeltf.eulerAngles.x != 0)
                    {
                        Quaternion eulerAngles = Quaternion.Euler(0, mymodeltf.eulerAngles.y, mymodeltf.eulerAngles.z);
                        mymodeltf.rotation = Quaternion.Slerp(mymodeltf.rotation, eulerAngles, Time.deltaTime);
                    }
                }
                else
                {
                    // Rounding up a value in [0.01, 2] gives 1 or 2, choosing roll or spin.
                    int figure = Mathf.CeilToInt(Random.Range(0.01f, 2));
                    switch (figure)
                    {
                        case 1://侧翼
                            // Roll angle of 40 to 85 degrees, negated on a second coin flip.
                            float values = Random.Range(40f, 85f);
                            int turn = Mathf.CeilToInt(Random.Range(0.01f, 2));
                            if (turn == 1)
                            {
                                values = -values;
                            }
                            varietytimes[0] = 0;
                            varietytimes[1] = varietytimes[2] * Random.Range(0.5f, 1);
                            侧翼速度[0] = 侧翼速度[1] * Random.Range(0.5f, 1);
                            侧翼矩阵 = Quaternion.Euler(values, mymodeltf.eulerAngles.y, mymodeltf.eulerAngles.z);
                            飞行花式 = 花式.侧翼;
                            break;
                        case 2://旋转
                            varietytimes[0] = 0;
                            varietytimes[1] = varietytimes[2] * Random.Range(0.5f, 0.7f);
                            旋转速度[0] = 0;
                            旋转速度[1] = 旋转速度[2] * Random.Range(0.5f, 1);
                            飞行花式 = 花式.旋转;
                            break;
                    }
                }
                break;
            case 花式.抬升:
                if (Physics.Raycast(transform.position, transform.forward, out myhit, thecheckdist))
                {
                    if (myhit.transform.tag != "player")
                    {
                        // Turn rate grows as the obstacle nears. With thecheckdist 25 and a hit at
                        // 12, t = 1 - 12/24 = 0.5, giving 45 degrees per second; Lerp clamps t to
                        // 0..1.
                        float values = Mathf.Lerp(0, 90, 1 - myhit.distance / (thecheckdist - 1));
                        transform.Rotate(-Time.deltaTime * values, 0, 0);
                    }
                }
                else
                {
                    // An x angle above 270 means the nose is still up, so rotate back at 60
                    // degrees per second until it wraps into low values. Then level out and return
                    // to idle with a new duration.
                    if (transform.eulerAngles.x > 270)
                    {
                        transform.Rotate(Time.deltaTime * 60, 0, 0);
                    }
                    else
                    {
                        transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, transform.eulerAngles.z);
                        varietytimes[0] = 0;
                        varietytimes[1] = varietytimes[2] * Random.Range(0.6f, 1);
                        飞行花式 = 花式.无;
                    }
                }
                break;
            case 花式.压低:
                if (Physics.Raycast(transform.position, transform.forward, out myhit, thecheckdist))
                {
                    if (myhit.transform.tag != "player")
                    {
                        float values = Mathf.Lerp(0, 90, 1 - myhit.distance / (thecheckdist - 1));
                        transform.Rotate(Time.deltaTime * values, 0, 0);
                    }
                }
                else
                {
                    // An x angle between 0 and 180 means the nose is down; this mirrors the
                    // climb-out above.
                    if (transform.eulerAngles.x > 0 && transform.eulerAngles.x < 180)
                    {
                        transform.Rotate(-Time.deltaTime * 60, 0, 0);
                    }
                    else
                    {
                        transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, transform.eulerAngles.z);
                        varietytimes[0] = 0;
                        varietytimes[1] = varietytimes[2] * Random.Range(0.6f, 1);
                        飞行花式 = 花式.无;
                        Debug.Log("飞行花式 = 花式.无;");
                    }
                }
                break;
            case 花式.侧翼:
                if (varietytimes[0] < varietytimes[1])
                {
                    // Eases the model toward the roll target at the randomised rate for the chosen
                    // duration.
                    mymodeltf.rotation = Quaternion.Slerp(mymodeltf.rotation, 侧翼矩阵, Time.deltaTime * 侧翼速度[0]);
                    varietytimes[0] += Time.deltaTime;
                }
                else
                {
                    varietytimes[0] = 0;
                    varietytimes[1] = varietytimes[2] * Random.Range(0.6f, 1);
                    飞行花式 = 花式.无;
                    Debug.Log("飞行花式 = 花式.无;");
                }
                break;
            case 花式.旋转:
                if (varietytimes[0] < varietytimes[1])
                {
                    旋转速度[0] += 旋转速度[1] * Time.deltaTime;
                    // Adding the growing value each frame makes the spin accelerate. It also eases
                    // toward 侧翼矩阵, which still holds the last roll target.
                    mymodeltf.Rotate(旋转速度[0], 0, 0);
                    mymodeltf.rotation = Quaternion.Slerp(mymodeltf.rotation, 侧翼矩阵, Time.deltaTime * 侧翼速度[0]);
                    varietytimes[0] += Time.deltaTime;
                }
                else
                {
                    varietytimes[0] = 0;
                    varietytimes[1] = varietytimes[2] * Random.Range(0.8f, 1.3f);
                    飞行花式 = 花式.无;
                    Debug.Log("飞行花式 = 花式.无;");
                }
                break;
        }
    }
}
