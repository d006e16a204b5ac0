/*
 * Acts as the scene's single game controller, assigned to the static 主C in Awake. Each FixedUpdate
 * it dispatches on 游戏状态, and in the in-game state it moves this rig toward the spawned frog while
 * animating the child camera's pull-back, fly and return. Public entry points switch states and
 * update the controller module: start, endless-mode death, revive, final death, scene exit and
 * reaching the end. Sound effects go to the frog's AudioSource, which is set only by On开始游戏 or
 * OnBringBackToLife. Music uses this object's AudioSource. Volumes, per-scene best scores and the
 * gross score are kept in PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;

public class mainc : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake. Any later instance destroys its own GameObject.
    /// </summary>
    public static mainc 主C;
    public Camera 赋予主摄像机;
    public 平台 当前平台;
    public controllermanage 赋予控制组件;
    public ColorCorrectionCurves 赋予CCC;
    public DepthOfFieldDeprecated 赋予DOFD;
    [HideInInspector]
    public GameObject 实例化青蛙;
    [HideInInspector]
    public frogcontroller0 获取青蛙控制;
    //控制相机参数
    private Vector3 跟随平滑;
    private Vector2 平滑点;
    /// <summary>
    /// Lerp rates, multiplied by Time.deltaTime in On游戏中. The y rate stays between y轴延迟min and
    /// y轴延迟max, 2 to 4.
    /// </summary>
    public float x轴延迟 = 0.04f;
    public float y轴延迟 = 2f;
    private float y轴延迟min = 2f;
    private float y轴延迟max = 4f;
    //控制镜头远距参数
    public float 镜头远距上限 = -25f, 镜头远距下限 = -12.6f;
    /// <summary>
    /// Element 0 is an elapsed timer and element 1 the duration. Their ratio is the blend factor
    /// for the fly animations.
    /// </summary>
    public float[] 镜头坐标飞跃时间 = new float[] { 0f, 1f };
    public float[] 镜头旋转飞跃时间 = new float[] { 0f, 2f };
    public float 镜头飞跃z局部坐标 = -4.5f;
    public float 镜头飞跃y局部旋转 = 45f;
    //设置相机初始平滑过渡参数
    private float nowposx;
    private float nowposy;
    private Vector3 主C位置;
    private Vector3 摄像机位置;
    private Vector3 摄像机角度;
    private Quaternion 摄像机旋转;
    /// <summary>
    /// Snapshot of the camera pose taken by On镜头拉回 when a fly is cut short. The return blend starts
    /// from it.
    /// </summary>
    private Vector3 摄像机飞跃位置;
    private Vector3 摄像机飞跃角度;
    //平滑过渡标识符
    private bool 减速跟随 = false;
    //镜头远距标识符
    private bool 开启镜头远距 = false;
    //镜头飞跃标识符
    private bool 开启飞跃 = false;
    //以上代码是用于跟随镜头
    //下面代码是控制游戏状态
    public 状态 游戏状态 = 状态.准备状态;
    //声音控制
    public List<AudioClip> myaudioclips;
    private AudioSource mainsource;
    private AudioSource mainmusic;
    private float setsource = 0.5f;
    private float setmusic = 0.5f;
    //总分数保存
    private int grossScore;
    //复活初始位置
    private Vector3 BringBackToLifePos;
    //通关粒子标识符
    private bool openFixed = false;
    private WinParticle MywinParticle;
    /// <summary>
    /// Holds the shorter screen side in x and the longer in y in either orientation. For example, a
    /// 1920x1080 landscape screen gives (1080, 1920).
    /// </summary>
    public Vector2 屏幕尺寸;
    private GoldOpenCustom MyGoldOpenCustom;
    private float 平滑度;
    private manageendless MyMEL01;
    private manageendless2 MyMEL02;

    private void Awake()
    {
        if (主C == null)
        {
            主C = this;
        }
        else
        {
            Destroy(gameObject);
        }
        if (Screen.width < Screen.height)
        {
            屏幕尺寸 = new Vector2(Screen.width, Screen.height);
        }
        else
        {
            屏幕尺寸 = new Vector2(Screen.height, Screen.width);
        }
        //初始化相机位置参数
        主C位置 = this.transform.position;
        摄像机位置 = 赋予主摄像机.transform.localPosition;
        摄像机角度 = 赋予主摄像机.transform.localEulerAngles;
        摄像机旋转 = 赋予主摄像机.transform.localRotation;

        mainmusic = GetComponent<AudioSource>();

        // Both volumes default to 0.5 when nothing has been saved yet.
        setsource = PlayerPrefs.GetFloat("Source", 0.5f);
        setmusic = PlayerPrefs.GetFloat("Music", 0.5f);

        grossScore = PlayerPrefs.GetInt("grossScore", 0);

        MyGoldOpenCustom = GetComponent<GoldOpenCustom>();
        MywinParticle = GetComponent<WinParticle>();
        mainmusic.volume = setmusic;
        MyAppPurchase = GetComponent<ThePurchase>();
    }
    void Start()
    {
    }

    private void LateUpdate()
    {

    }

    private void Update()
    {

    }

    private void FixedUpdate()
    {
        // The state machine runs in FixedUpdate, so Time.deltaTime read inside it returns the
        // fixed timestep.
        On游戏状态();
    }
    //游戏状态场景跳转
    private void On游戏状态()
    {
        // 游戏结束状态 and 退出状态 fall to default. In those states the rig stops following.
        switch (游戏状态)
        {
            case 状态.准备状态:
                On准备();
                break;
            case 状态.开始状态:
                On开始();
                break;
            case 状态.游戏中状态:
                On游戏中();
                break;
            default:
                break;
        }
    }
    //场景初始跳转进入此状态
    private void On准备()
    {

    }
    //场景开始跳转进入此状态
    private void On开始()
    {

    }
    //场景游戏中跳转进入此状态
    private void On游戏中()
    {
        if (实例化青蛙)
        {
            // Absolute vertical gap between the rig and the frog.
            float YOffset = 0;
            if (transform.position.y > 实例化青蛙.transform.position.y)
            {
                YOffset = transform.position.y - 实例化青蛙.transform.position.y;
            }
            else
            {
                YOffset = 实例化青蛙.transform.position.y - transform.position.y;
            }
            // While the gap exceeds 2 units, the y follow rate grows by one per second up to 4. At
            // a 0.02 s step, going from 2 to 4 takes 100 steps.
            if (YOffset > 2f)
            {
                y轴延迟 += Time.deltaTime;
                y轴延迟 = Mathf.Clamp(y轴延迟, y轴延迟min, y轴延迟max);
            }
            // Set by On开始减速跟随. It lowers the rate back to 2 and then clears itself.
            if (减速跟随)
            {
                y轴延迟 -= Time.deltaTime;
                y轴延迟 = Mathf.Clamp(y轴延迟, y轴延迟min, y轴延迟max);
                if (y轴延迟 <= y轴延迟min)
                {
                    减速跟随 = false;
                }
            }
            // Pull-back moves the camera 8 units per second toward z = -25 and suppresses both fly
            // branches.
            if (开启镜头远距)
            {
                if (赋予主摄像机.transform.localPosition.z > 镜头远距上限)
                {
                    float cz = 赋予主摄像机.transform.localPosition.z;
                    cz -= Time.deltaTime * 8f;
                    赋予主摄像机.transform.localPosition = new Vector3(赋予主摄像机.transform.localPosition.x, 赋予主摄像机.transform.localPosition.y, cz);
                }
            }
            else
            {
                if (开启飞跃)
                {
                    // The position timer advances at 0.2 per second, so a 1 s duration takes 5 s.
                    // The Lerp starts from the current position each step, so the motion eases in
                    // toward 镜头飞跃z局部坐标.
                    if (镜头坐标飞跃时间[0] < 镜头坐标飞跃时间[1])
                    {
                        镜头坐标飞跃时间[0] += Time.deltaTime * 0.2f;
                        float speed_PositionFly = 镜头坐标飞跃时间[0] / 镜头坐标飞跃时间[1];
                        Vector3 FlyTo = new Vector3(赋予主摄像机.transform.localPosition.x, 赋予主摄像机.transform.localPosition.y, 镜头飞跃z局部坐标);
                        赋予主摄像机.transform.localPosition = Vector3.Lerp(赋予主摄像机.transform.localPosition, FlyTo, speed_PositionFly);
                    }
                    if (镜头旋转飞跃时间[0] < 镜头旋转飞跃时间[1])
                    {
                        // The rotation timer runs at real speed, but its factor is scaled by 0.2.
                        // With duration 2, the factor climbs from near 0 to 0.2, easing toward the
                        // y angle 镜头飞跃y局部旋转.
                        镜头旋转飞跃时间[0] += Time.deltaTime;
                        float speed_EulerFly = 镜头旋转飞跃时间[0] / 镜头旋转飞跃时间[1] * 0.2f;
                        Vector3 FlyTo = new Vector3(赋予主摄像机.transform.localEulerAngles.x, 镜头飞跃y局部旋转, 赋予主摄像机.transform.localEulerAngles.z);
                        赋予主摄像机.transform.localEulerAngles = Vector3.Lerp(赋予主摄像机.transform.localEulerAngles, FlyTo, speed_EulerFly);
                    }
                }
                else
                {
                    // After On镜头拉回 fills the timers, they count down, so the ratio falls from 1 to
                    // 0. The camera slides from the snapshot 摄像机飞跃位置 back to the rest 摄像机位置.
                    // Vector3.Lerp clamps the slightly negative last ratio to 0.
                    if (镜头坐标飞跃时间[0] > 0)
                    {
                        镜头坐标飞跃时间[0] -= Time.deltaTime;
                        float speed_PositionFly = 镜头坐标飞跃时间[0] / 镜头坐标飞跃时间[1];
                        赋予主摄像机.transform.localPosition = Vector3.Lerp(摄像机位置, 摄像机飞跃位置, speed_PositionFly);
                    }
                    else if (赋予主摄像机.transform.localPosition.z < 镜头远距下限)
                    {
                        float cz = 赋予主摄像机.transform.localPosition.z;
                        cz += Time.deltaTime * 3f;
                        赋予主摄像机.transform.localPosition = new Vector3(赋予主摄像机.transform.localPosition.x, 赋予主摄像机.transform.localPosition.y, cz);
                    }
                    if (镜头旋转飞跃时间[0] > 0)
                    {
                        镜头旋转飞跃时间[0] -= Time.deltaTime;
                        float speed_EulerFly = 镜头旋转飞跃时间[0] / 镜头旋转飞跃时间[1];
                        赋予主摄像机.transform.localEulerAngles = Vector3.Lerp(摄像机角度, 摄像机飞跃角度, speed_EulerFly);
                    }
                }
            }
            // The rig follows only x and y and keeps its own z. The rates times deltaTime form the
            // fraction of the gap covered per step.
            nowposx = Mathf.Lerp(transform.position.x, 实例化青蛙.transform.position.x, x轴延迟 * Time.deltaTime);
            nowposy = Mathf.Lerp(transform.position.y, 实例化青蛙.transform.position.y, y轴延迟 * Time.deltaTime);
            transform.position = new Vector3(nowposx, nowposy, transform.position.z);
        }

    }
    public void On准备游戏()
    {

    }
    //进入游戏中状态
    public void On开始游戏()
    {
        // The rig and camera go back to their rest poses before the frog spawns.
        On摄像机重置();
        游戏状态 = 状态.游戏中状态;//切换状态
        实例化青蛙 = OnGetFrog();
        获取青蛙控制 = 实例化青蛙.GetComponent<frogcontroller0>();
        // mainsource is first assigned here. OnAudioSourcePlayOneShot needs a game to have been
        // started.
        mainsource = 实例化青蛙.GetComponent<AudioSource>();
        mainsource.volume = setsource;
        赋予控制组件.On开始游戏(获取青蛙控制);//控制器模块的状态切换
    }

    public void OnEndLess01ResettingPosx(manageendless el01)
    {
        MyMEL01 = el01;
    }

    public void OnEndLess02ResettingPosx(manageendless2 el02)
    {
        MyMEL02 = el02;
    }

    //游戏结束时主控脚本获取的失败位置，将值返回到控制器模块实例化复活界面
    public void OndeathOnEndless(Vector3 thepos, Vector3 deathPos)
    {
        // The active scene name picks which endless manager reports gold and the UI type. That
        // manager must already have registered through OnEndLess01ResettingPosx or
        // OnEndLess02ResettingPosx.
        string getName = SceneManager.GetActiveScene().name;
        if (getName == "endless")
        {
            赋予控制组件.EndLessGameOver(MyMEL01.OnReturGoldAndUIType(deathPos));
        }
        else if (getName == "endless2")
        {
            赋予控制组件.EndLessGameOver(MyMEL02.OnReturGoldAndUIType(deathPos));
        }
        else
        {
            print("Error");
        }
        Debug.Log("失败判断是否有广告是否显示复活组件");
        // The revive-by-ad option is shown only when a reward ad object exists.
        if (Example.GuanGao.rewardAd != null)
        {
            主C.赋予控制组件.OnSetShowPlayAds(true);
        }
        else
        {
            主C.赋予控制组件.OnSetShowPlayAds(false);
        }
        // Kept for OnBringBackToLife.
        BringBackToLifePos = thepos;
        mainmusic.loop = false;
        mainmusic.Stop();
        游戏状态 = 状态.游戏结束状态;//切换状态
        OnAudioMusicPlayOneShot("失败声音");
    }
    //复活功能
    public void OnBringBackToLife()
    {
        实例化青蛙 = OnGetFrog();
        获取青蛙控制 = 实例化青蛙.GetComponent<frogcontroller0>();
        mainsource = 实例化青蛙.GetComponent<AudioSource>();
        mainsource.volume = setsource;
        赋予控制组件.On开始游戏(获取青蛙控制);//控制器模块的状态切换
        mainmusic.loop = true;
        mainmusic.Play();
        // The new frog appears 1 unit above the stored position. The rig is placed at its starting
        // position offset by that same position, and the camera pose is reset.
        实例化青蛙.transform.position = BringBackToLifePos + new Vector3(0, 1, 0);
        transform.position = 主C位置 + BringBackToLifePos;
        赋予主摄像机.transform.localPosition = 摄像机位置;
        赋予主摄像机.transform.localRotation = 摄像机旋转;
        游戏状态 = 状态.游戏中状态;//切换状态
    }

    public void On死亡结束游戏()
    {
        mainmusic.loop = false;
        mainmusic.Stop();
        游戏状态 = 状态.游戏结束状态;//主控游戏状态
        OnAudioMusicPlayOneShot("失败声音");
        赋予控制组件.On死亡结束游戏();
    }
    public void On退出当前游戏场景()
    {
        mainmusic.loop = false;
        mainmusic.Stop();
        SceneManager.LoadScene("scenemanage");
    }
    public void On退出程序()
    {
        Application.Quit();
    }

    //-------------------------摄像机动画流程-------------------------
    public void On摄像机重置()
    {
        transform.position = 主C位置;
        赋予主摄像机.transform.localPosition = 摄像机位置;
        赋予主摄像机.transform.localRotation = 摄像机旋转;
    }

    public void On开始减速跟随()
    {
        减速跟随 = true;
    }
    public void On镜头拉远()
    {
        开启镜头远距 = true;
    }
    public void On镜头拉回()
    {
        开启镜头远距 = false;
        // If a fly is in progress, the current pose is saved and both timers are set to full. The
        // next steps of On游戏中 then run the return blend.
        if (开启飞跃)
        {
            摄像机飞跃位置 = 赋予主摄像机.transform.localPosition;
            摄像机飞跃角度 = 赋予主摄像机.transform.localEulerAngles;
            镜头坐标飞跃时间[0] = 镜头坐标飞跃时间[1];
            镜头旋转飞跃时间[0] = 镜头旋转飞跃时间[1];
            开启飞跃 = false;
        }
    }
    public void On跷跷板飞跃()
    {
        // Pull-back is cancelled and both timers restart from zero for a new fly.
        开启镜头远距 = false;
        开启飞跃 = true;
        镜头坐标飞跃时间[0] = 0;
        镜头旋转飞跃时间[0] = 0;
    }
    //-------------------------以上镜头功能-------------------------

    //-------------------------音频控制区-------------------------
    //播放一次音效
    public void OnAudioSourcePlayOneShot(string clipname)
    {
        // Linear search by clip name. The first match is played, and an unknown name plays
        // nothing.
        foreach (AudioClip myaud in myaudioclips)
        {
            if (myaud.name == clipname)
            {
                mainsource.PlayOneShot(myaud);
                break;
            }
        }
    }
    public void OnAudioMusicPlayOneShot(string clipname)
    {
        foreach (AudioClip myaud in myaudioclips)
        {
            if (myaud.name == clipname)
            {
                mainmusic.PlayOneShot(myaud);
                break;
            }
        }
    }
    public void OnAudioMusicPlayBackMusic(string clipname)
    {
        foreach (AudioClip myaud in myaudioclips)
        {
            if (myaud.name == clipname)
            {
                mainmusic.loop = true;
                mainmusic.clip = myaud;
                mainmusic.volume = setmusic;
                mainmusic.Play();
                break;
            }
        }
    }
    public void OnAudioMusicStop()
    {
        mainmusic.loop = false;
        mainmusic.Stop();
    }
    public void OnSetSource(float Sourcevalue)
    {
        // Only stored here. It reaches the frog's AudioSource at the next spawn or revive.
        setsource = Sourcevalue;
    }

    public void OnSetMusic(float Musicvalue)
    {
        // Music volume applies immediately.
        setmusic = Musicvalue;
        mainmusic.volume = setmusic;
    }
    //-------------------------以上声音区域-------------------------
    //-------------------------以下终点特效-------------------------
    public void OnEndPoit()
    {
        // Scores are read from the frog's position before 实例化青蛙 is cleared. Clearing it then stops
        // the camera follow in On游戏中.
        OnAudioSourcePlayOneShot("炮击");
        OnUpdateScores();
        OnUpdateGold(nowcustom);
        实例化青蛙 = null;
        // OnEndGreat is called by name after a 3 second delay.
        Invoke("OnEndGreat",3);

    }
    void OnEndGreat()
    {

        MywinParticle.OnOpenParticles();
        赋予控制组件.On通关(MyGoldOpenCustom.PassCustomsGold);
    }
    //-------------------------以上方法是终点处理区-------------------------
    //-------------------------保存游戏进度-------------------------
    public void OnSaveAudio()
    {
        // Volume changes persist only when this method is called.
        PlayerPrefs.SetFloat("Source", setsource);
        PlayerPrefs.SetFloat("Music", setmusic);
        PlayerPrefs.Save();
    }
    private GameObject OnGetFrog()
    {
        return MyCommodity.MyInstance.InstanceCommodity();
    }

    public void OnUpdateScores()
    {
        // The score is the frog's x position truncated. Only the gain over the scene's best adds
        // to grossScore. For example, a best of 40 and a score of 55 add 15 and make 55 the new
        // best.
        int Score = (int)实例化青蛙.transform.position.x;
        // Best scores are stored per scene under the scene name followed by "scores".
        int HiScore = PlayerPrefs.GetInt(SceneManager.GetActiveScene().name + "scores", 0);
        if (Score > HiScore)
        {
            grossScore += (Score - HiScore);
            PlayerPrefs.SetInt(SceneManager.GetActiveScene().name + "scores", Score);
            PlayerPrefs.SetInt("grossScore", grossScore);
            PlayerPrefs.Save();
        }
    }
    public void OnUpdateGold(int custom)
    {
        MyGoldOpenCustom.OnWin(custom);
    }

    public void OnWinPlayAdsOver()
    {
        MyGoldOpenCustom.OnWinPlayAdsOver(nowcustom);
    }

    public int OnUnlockGold(int customs)
    {
        return MyGoldOpenCustom.OnUnlockGold(customs);
    }
    public bool OnUnlockCustom(int custom)
    {
        return MyGoldOpenCustom.OnOpenCustom(custom);
    }

    public void OnOpenLeaderboard()
    {
        // Opens the platform leaderboard through Unity's Social API.
        Social.ShowLeaderboardUI();
    }

    [HideInInspector]
    public int nowcustom = 0;
    [HideInInspector]
    public int customcount = 30;
    public shopeType MyShopType = shopeType.network;

    protected ThePurchase MyAppPurchase;

    public enum 平台
    {
        ipad = 0,
        iphone = 1,
    }

    /// <summary>
    /// Numeric values are set explicitly, so the order of names does not change them.
    /// </summary>
    public enum 状态
    {
        准备状态 = 0,
        开始状态 = 1,
        游戏中状态 = 2,
        游戏结束状态 = 3,
        退出状态 = 4,
    }
}
