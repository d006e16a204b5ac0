/*
 * Runs the level-select screen. Awake resets the camera through mainc.主C, builds one card per
 * level under customschoice, then disables the component until On关卡模式 shows the strip. Update
 * reads touches on every platform except the Windows and macOS editors, which use the mouse. It
 * drags the strip sideways, recomputes the centred index nowcustoms and resizes the card being
 * approached. On release it snaps to a neighbour, enters an open level or hands a locked one to
 * MyUnlockUI. A snap is a 0.15 second tween: the input code arms it through 修正 and 修正时间, and the
 * block at the end of Update plays it. Level scenes are named "the" plus the one-based index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
/// <summary>
/// 选择关卡控制
/// </summary>
public class myscenemanage : MonoBehaviour
{
    //滑动变大变小曲线
    bool 修正=false;
    /// <summary>
    /// Element 0 is elapsed snap time and element 1 is the snap duration in seconds.
    /// </summary>
    float[] 修正时间=new float[]{0,0.15f};
    public GameObject loadImage;
    public GameObject showcanvas;
    public GameObject typechoice;
    public GameObject customschoice;
    public GameObject 无尽选择;
    public GameObject 关卡样式;
    public Image 背景Image;
    public Sprite changeImage;
    public Text 关卡样式_场景数;
    public List<thecustoms> thecustomss;              //当前地图架的所有关卡信息
    /// <summary>
    /// 关卡称字数组
    /// </summary>
    public string[] customnames;
    /// <summary>
    /// 当前区域
    /// </summary>
    public int nowcustoms;
    /// <summary>
    /// The card that shrinks back to 设定尺寸 during a snap. It equals nowcustoms when no other card
    /// needs shrinking.
    /// </summary>
    public int lastcustoms;
    public Vector2 记录尺寸;
    public Vector2 设定尺寸;            //默认尺寸
    public Vector2 变化尺寸;            //正在选择的尺寸
    /// <summary>
    /// x is the distance between neighbouring cards. Card i sits at i*x, and moving the strip to
    /// -i*x centres it.
    /// </summary>
    public Vector2 锚定坐标;
    Vector2 触摸始位;
    public float 变化;
    Vector2 需修正点;
    Vector2 修正到点;
    public UnlockUI MyUnlockUI;
    int willUnlockCustom;                                //将要解锁的关卡
    /// <summary>
    /// 关卡理页面Rtransform组件
    /// </summary>
    RectTransform customschoiceRTF;
    private void Awake()
    {
        loadImage.SetActive(false);
        mainc.主C.On摄像机重置();
        On初始化();
    }
    void Start()
    {

    }

    void Update()
    {
        if (Application.platform!=RuntimePlatform.WindowsEditor&&Application.platform!=RuntimePlatform.OSXEditor)
        {
            int count=Input.touchCount;
            if (count>0)
            {
                for (int i=0;i<count;i++)
                {
                    Touch touch=Input.GetTouch(i);
                    switch (touch.phase)
                    {
                        case TouchPhase.Began:
                            {
                                触摸始位=touch.position;
                            }
                            break;
                        case TouchPhase.Moved:
                            {
                                customschoiceRTF.anchoredPosition+=new Vector2(touch.deltaPosition.x,0);
                                Vector2 anchoredPosition=customschoiceRTF.anchoredPosition;

                                // Integer division floors the index. With 锚定坐标.x 504 and the strip
                                // at -800, 800/504 gives card 1. The remainder -296 makes 变化
                                // 1-296/252, about -0.17, so card 2 is resized instead with weight
                                // 0.17. At exactly -504, 变化 is 1 and card 1 gets the full 变化尺寸.
                                // Halfway, at -756, 变化 is 0 and it is back at 设定尺寸.
                                nowcustoms=Mathf.Clamp(((int)-anchoredPosition.x/(int)锚定坐标.x),0,thecustomss.Count-1);
                                int t=(int)anchoredPosition.x%(int)锚定坐标.x;
                                变化=1-Mathf.Abs(t)/(锚定坐标.x*0.5f);
                                int resizeIndex=nowcustoms;
                                if (变化<0)
                                {
                                    resizeIndex=nowcustoms+1;
                                    变化=Mathf.Abs(变化);
                                }

                                // Skips the resize when the chosen index would lie past the last
                                // card.
                                if (resizeIndex<thecustomss.Count)
                                {
                                    thecustomss[resizeIndex].myRectTF.sizeDelta=Vector2.Lerp(设定尺寸,变化尺寸,变化);
                                }
                            }
                            break;
                        case TouchPhase.Ended:
                            // A release at the exact start position counts as a tap. It is judged
                            // against a band centred on the screen and as wide as the selected
                            // card.
                            if (touch.position==触摸始位)
                            {
                                // Left of the band steps back, right of it steps forward, and
                                // inside it the centred card is opened or offered for unlocking.
                                if (touch.position.x<mainc.主C.屏幕尺寸.x*0.5f-变化尺寸.x*0.5f)
                                {
                                    if ((nowcustoms-1)>=0) 
                                    { 
                                        lastcustoms=nowcustoms;
                                        nowcustoms--;
                                        修正=true;
                                        修正时间[0]=0;
                                        需修正点=customschoiceRTF.anchoredPosition;
                                        修正到点=new Vector2(-nowcustoms*锚定坐标.x,锚定坐标.y);
                                    }
                                }
                                else if (touch.position.x>mainc.主C.屏幕尺寸.x*0.5f+变化尺寸.x*0.5f)
                                {
                                    // Forward steps are bounded by mainc.主C.customcount, the same
                                    // count On初始化 used to build thecustomss.
                                    if ((nowcustoms+1)<mainc.主C.customcount)
                                    {
                                        lastcustoms=nowcustoms;
                                        nowcustoms++;
                                        修正=true;
                                        修正时间[0]=0;
                                        需修正点=customschoiceRTF.anchoredPosition;
                                        修正到点=new Vector2(-nowcustoms*锚定坐标.x,锚定坐标.y);
                                    }
                                }
                                else 
                                {
                                    // Stores the chosen index in mainc.主C.nowcustom, which On初始化
                                    // reads to centre the strip on that card.
                                    if (thecustomss[nowcustoms].openCustoms)
                                    {
                                        mainc.主C.nowcustom=nowcustoms;
                                        string thename="the"+(mainc.主C.nowcustom+1).ToString();
                                        On进入场景(thename);
                                    }
                                    else 
                                    {
                                        UnlockCustom();
                                    }
                                }
                            }
                            else 
                            {
                                // A release after dragging rounds toward the drag. A leftward drag
                                // moves one past the index floored while moving, and a rightward
                                // drag keeps it. In the rightward case lastcustoms names the card
                                // to its right so that one shrinks back.
                                if (触摸始位.x>touch.position.x)
                                {
                                    if ((nowcustoms+1)<mainc.主C.customcount)
                                    {
                                        lastcustoms=nowcustoms;
                                        nowcustoms++;
                                    }
                                }
                                else
                                {
                                    lastcustoms=nowcustoms+1;
                                }
                                修正=true;
                                修正时间[0]=0;
                                需修正点=customschoiceRTF.anchoredPosition;
                                修正到点=new Vector2(nowcustoms*-(锚定坐标.x),锚定坐标.y);
                                // Starting size for the snap's grow tween. Taps leave it at its
                                // previous value.
                                记录尺寸=thecustomss[nowcustoms].myRectTF.sizeDelta;
                            }
                            break;
                        case TouchPhase.Canceled:

                            break;
                            
                    }
                    
                }
            }
        }
        else
        {
            if (Input.GetMouseButtonDown(0))
            {
                触摸始位=Input.mousePosition;
            }
            if (Input.GetMouseButton(0))
            {
                // Mouse X is a per-frame axis delta, scaled by 10 before it moves the strip the
                // way a touch delta does.
                float x=Input.GetAxis("Mouse X")*10;
                customschoiceRTF.anchoredPosition+=new Vector2(x,0);
                Vector2 anchoredPosition=customschoiceRTF.anchoredPosition;

                nowcustoms=Mathf.Clamp(((int)-anchoredPosition.x/(int)锚定坐标.x),0,thecustomss.Count-1);
                int t=(int)anchoredPosition.x%(int)锚定坐标.x;
                变化=1-Mathf.Abs(t)/(锚定坐标.x*0.5f);
                int resizeIndex=nowcustoms;
                if (变化<0)
                {
                    resizeIndex=nowcustoms+1;
                    变化=Mathf.Abs(变化);
                }

                if (resizeIndex<thecustomss.Count)
                {
                    thecustomss[resizeIndex].myRectTF.sizeDelta=Vector2.Lerp(设定尺寸,变化尺寸,变化);
                }
            }
            if (Input.GetMouseButtonUp(0))
            {
                Vector2 thepoit=Input.mousePosition;
                if (thepoit==触摸始位)
                {
                    Debug.Log(thepoit.x+"___"+(mainc.主C.屏幕尺寸.x*0.5f-变化尺寸.x*0.5f)+"___"+(mainc.主C.屏幕尺寸.x*0.5f+变化尺寸.x*0.5f)+"___"+mainc.主C.屏幕尺寸.x*0.5f+"_"+变化尺寸.x*0.5f);
                    if (thepoit.x<mainc.主C.屏幕尺寸.x*0.5f-变化尺寸.x*0.5f)
                    {
                        if ((nowcustoms-1)>=0) 
                        { 
                            lastcustoms=nowcustoms;
                            nowcustoms--;
                            修正=true;
                            修正时间[0]=0;
                            需修正点=customschoiceRTF.anchoredPosition;
                            修正到点=new Vector2(-nowcustoms*锚定坐标.x,锚定坐标.y);
                            Debug.Log("Zuo");
                        }
                    }
                    else if (thepoit.x>mainc.主C.屏幕尺寸.x*0.5f+变化尺寸.x*0.5f)
                    {
                        if ((nowcustoms+1)<mainc.主C.customcount)
                        {
                            lastcustoms=nowcustoms;
                            nowcustoms++;
                            修正=true;
                            修正时间[0]=0;
                            需修正点=customschoiceRTF.anchoredPosition;
                            修正到点=new Vector2(-nowcustoms*锚定坐标.x,锚定坐标.y);
                            Debug.Log("You");
                        }
                    }
                    else 
                    {
                        if (thecustomss[nowcustoms].openCustoms)
                        {
                            Debug.Log("Jin");
                            mainc.主C.nowcustom=nowcustoms;
                            string thename="the"+(mainc.主C.nowcustom+1).ToString();
                            On进入场景(thename);
                        }
                        else 
                        {
                            UnlockCustom();
                        }
                    }
                }
                else 
                {
                    if (触摸始位.x>thepoit.x)
                    {
                        if ((nowcustoms+1)<mainc.主C.customcount)
                        {
                            lastcustoms=nowcustoms;
                            nowcustoms++;
                        }
                    }
                    else
                    {
                        lastcustoms=nowcustoms+1;
                    }
                    修正=true;
                    修正时间[0]=0;
                    需修正点=customschoiceRTF.anchoredPosition;
                    修正到点=new Vector2(nowcustoms*-(锚定坐标.x),锚定坐标.y);
                    记录尺寸=thecustomss[nowcustoms].myRectTF.sizeDelta;
                }
            }
        }

        // Plays the snap. t is elapsed over 0.15 s and is read before the increment, so the first
        // frame uses t 0. The strip and the new card lerp linearly. The old card lerps from its
        // own current size each frame, so it eases toward 设定尺寸. The else branch lands everything
        // exactly on target.
        if (修正)
        {
            if (修正时间[0]<修正时间[1])
            {
                float t=修正时间[0]/修正时间[1];
                customschoiceRTF.anchoredPosition=Vector2.Lerp(需修正点,修正到点,t);
                thecustomss[nowcustoms].myRectTF.sizeDelta=Vector2.Lerp(记录尺寸,变化尺寸,t);
                if (nowcustoms!=lastcustoms)
                {
                    thecustomss[lastcustoms].myRectTF.sizeDelta=Vector2.Lerp(thecustomss[lastcustoms].myRectTF.sizeDelta,设定尺寸,t);
                }
                修正时间[0]+=Time.deltaTime;
            }
            else
            {
                修正时间[0]=0;
                thecustomss[nowcustoms].myRectTF.sizeDelta=变化尺寸;
                // Moving the card to the end of its parent's children draws it above its
                // overlapping neighbours.
                thecustomss[nowcustoms].myRectTF.SetAsLastSibling();
                customschoiceRTF.anchoredPosition=修正到点;
                修正=false;
            }
        }
    }
    /// <summary>
    /// 初始化
    /// </summary>
    private void On初始化() 
    {
        if (mainc.主C.当前平台==mainc.平台.ipad)
        {
            关卡样式_场景数.fontSize=38;
        }
        // As set here, both sizes are 80% of the screen width and 70% of its height. The grow and
        // shrink lerps therefore start and end at the same size.
        设定尺寸=new Vector2(mainc.主C.屏幕尺寸.x*0.8f,mainc.主C.屏幕尺寸.y*0.7f);
        变化尺寸=new Vector2(mainc.主C.屏幕尺寸.x*0.8f,mainc.主C.屏幕尺寸.y*0.7f);
        // Card spacing is 70% of the screen width rounded up, e.g. 504 for a 720 wide screen. That
        // is narrower than the 80% card width, so neighbouring cards overlap.
        锚定坐标=new Vector2(Mathf.CeilToInt(mainc.主C.屏幕尺寸.x*0.7f),0);
        // Level 1 is always marked open. Any other level opens only when its "the{n}Open" key
        // exists, with n one-based.
        PlayerPrefs.SetString("the"+1+"Open","true");
        for (int i = 0; i < mainc.主C.customcount; i++)
        {
            GameObject obj=Instantiate(关卡样式,customschoice.transform,true);

            thecustoms showcustomsname=obj.GetComponent<thecustoms>();

            showcustomsname.shoucount.text=(i+1).ToString();
            if (PlayerPrefs.HasKey("the"+(i+1)+"Open"))
            {
                showcustomsname.theScores=PlayerPrefs.GetInt("the"+(i+1)+"scores",0);
                if (showcustomsname.theScores!=0)
                {
                    showcustomsname.showname.text=showcustomsname.theScores.ToString();
                }
                showcustomsname.myImage.sprite=showcustomsname.openCustomsSprite;
                showcustomsname.openCustoms=true;
                showcustomsname.goldImage.enabled=false;
                showcustomsname.goldText.text=null;
            }
            else
            {
                // Locked cards show the unlock gold from mainc.主C.OnUnlockGold, which takes the
                // zero-based index.
                showcustomsname.goldText.text=": "+(mainc.主C.OnUnlockGold(i));
            }


            showcustomsname.myRectTF.sizeDelta=设定尺寸;
            
            

            showcustomsname.myRectTF.anchoredPosition=new Vector2(i*锚定坐标.x,锚定坐标.y);
            thecustomss.Add(showcustomsname);
        }
        customschoiceRTF=customschoice.GetComponent<RectTransform>();
        // The saved nowcustom must fall within the cards just built.
        thecustomss[mainc.主C.nowcustom].myRectTF.sizeDelta=变化尺寸;
        thecustomss[mainc.主C.nowcustom].myRectTF.SetAsLastSibling();
        customschoiceRTF.anchoredPosition=new Vector2(-mainc.主C.nowcustom*锚定坐标.x,锚定坐标.y);
        nowcustoms=mainc.主C.nowcustom;
        无尽选择.SetActive(false);
        关卡样式.SetActive(false);
        typechoice.SetActive(true);
        customschoice.SetActive(false);
        // Keeps Update from dragging the hidden strip until On关卡模式 re-enables it.
        this.enabled=false;
    }
    /// <summary>
    /// 解锁关卡
    /// </summary>
    private void UnlockCustom() 
    {
        willUnlockCustom=nowcustoms;
        MyUnlockUI.OnOpenUnlockUI(willUnlockCustom,this);
        // Stops swipes while the unlock dialog is open. MyUnlockUI receives this instance and the
        // zero-based index.
        this.enabled=false;
    }
    /// <summary>
    /// 解锁关卡成功
    /// </summary>
    /// <param name="UnlockCustoms"></param>
    public void OnUnlockCustomsSucess(int UnlockCustoms)
    {
        // Gives the card the same open look On初始化 uses for levels with an Open key. No preference
        // is written here.
        thecustomss[UnlockCustoms].openCustoms=true;
        thecustomss[UnlockCustoms].myImage.sprite=thecustomss[UnlockCustoms].openCustomsSprite;
        thecustomss[UnlockCustoms].goldImage.enabled=false;
        thecustomss[UnlockCustoms].goldText.text=null;
    }
    /// <summary>
    /// 进入场景
    /// </summary>
    /// <param name="场景名"></param>
    public void On进入场景(String 场景名) 
    {
        mainc.主C.OnAudioMusicPlayOneShot("Button");
        loadImage.SetActive(true);
        StartCoroutine(OnEnterScene(场景名));
    }
    IEnumerator OnEnterScene(string thename)
 {
     // The 0.2 s wait gives loadImage time to be drawn before the synchronous LoadScene.
     yield return new WaitForSeconds(0.2f);
     SceneManager.LoadScene(thename);
 }
    /// <summary>
    /// 进入关卡模式
    /// </summary>
    public void On关卡模式() 
    {
        customschoice.SetActive(true);
        typechoice.SetActive(false);
        this.enabled=true;
    }
    /// <summary>
    /// 进入无尽模式页面
    /// </summary>
    public void On无尽模式()
    {
        背景Image.sprite=changeImage;
        无尽选择.SetActive(true);
        typechoice.SetActive(false);
    }
    /// <summary>
    /// 进入无尽模式1
    /// </summary>
    public void On无尽1()
    {
        // Unlike On进入场景, the endless entries play no button sound.
        loadImage.SetActive(true);
        StartCoroutine(OnEnterScene("endless"));
    }
    public void On无尽2() 
    {
        loadImage.SetActive(true);
        StartCoroutine(OnEnterScene("endless2"));
    }
}
