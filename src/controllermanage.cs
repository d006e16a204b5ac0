/*
 * Drives the in-level UI. On wake it hides the control, death, win and endless-death panels, and
 * it forwards control buttons to the frog controller passed in by On开始游戏. After a death, an
 * endless game over or a level win it shows the matching end panel. Return and retry paths reset
 * Time.timeScale to 1 before loading scenes. Reward-ad buttons are gated by MyAdsOver and
 * GuanGao.rewardAd, and level progress uses PlayerPrefs keys of the form "the"+n+"Open" with
 * scenes named "the"+n.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Example;
public class controllermanage : MonoBehaviour
{
    /// <summary>
    /// 青蛙控制脚本
    /// </summary>
    [HideInInspector]
    public frogcontroller0 传入青蛙控制;

    /// <summary>
    /// 控制UI
    /// </summary>
    public GameObject 赋予控制UI;

    /// <summary>
    /// 死亡UI
    /// </summary>
    public GameObject 赋予死亡UI;

    /// <summary>
    /// 通关UI
    /// </summary>
    public GameObject 赋予通关UI;

    /// <summary>
    /// 无尽死亡UI
    /// </summary>
    public EndLessDeathCanvas 赋予无尽死亡UI;

    /// <summary>
    /// 通关金币显示
    /// </summary>
    public Text 赋予通关金币显示;

    /// <summary>
    /// EndLess死亡界面显示金币
    /// </summary>
    public Text 赋予EndLessLose金币显示;

    /// <summary>
    /// 解锁ui
    /// </summary>
    public UnlockUI MyUnLockUI;

    /// <summary>
    /// 失败界面中的showGold
    /// </summary>
    public GameObject 赋予失败showGold;

    /// <summary>
    /// 失败界面中的PlayAds;
    /// </summary>
    public GameObject 赋予失败播放Ads;

    /// <summary>
    /// 播放金币广告的按钮
    /// </summary>
    public GameObject PlayAdsButton1;

    /// <summary>
    /// 播放金币广告的按钮2
    /// </summary>
    public GameObject PlayAdsButton2;
    /// <summary>
    /// 广告结束需要做的事情
    /// </summary>
    [HideInInspector]
    public AdsOver MyAdsOver;

    private void Awake()
    {
        Tianti.AppLogger.init("YOUR_APP_KEY", "appChannel");

        // MyAdsOver is taken from this same GameObject, and the ad handlers below rely on it being
        // there.
        MyAdsOver = GetComponent<AdsOver>();

        赋予控制UI.SetActive(false);
        赋予死亡UI.SetActive(false);
        赋予通关UI.SetActive(false);
        赋予无尽死亡UI.gameObject.SetActive(false);
    }


    /// <summary>
    /// 控制中按下了跳的按钮
    /// </summary>
    public void OnFrogJump()
    {
        // 传入青蛙控制 is set only by On开始游戏, so these button handlers depend on that call coming first.
        传入青蛙控制.On跳控制();
    }

    /// <summary>
    /// 控制中按下了吐舌的按钮
    /// </summary>
    public void OnFrogTushe()
    {
        传入青蛙控制.On吐舌控制();
    }

    /// <summary>
    /// 返回管理场景
    /// </summary>
    public void OnGameRetrue()
    {
        // timeScale persists across scene changes, so it is put back to 1 before leaving.
        Time.timeScale = 1f;

        mainc.主C.On退出当前游戏场景();
        // The control UI is toggled only outside the Windows and macOS editors; in the editor it
        // stays as it is.
        if (Application.platform != RuntimePlatform.WindowsEditor && Application.platform != RuntimePlatform.OSXEditor)
            赋予控制UI.SetActive(false);
        赋予死亡UI.SetActive(false);
    }

    /// <summary>
    /// 开始游戏
    /// </summary>
    public void On开始游戏(frogcontroller0 青蛙控制)
    {
        传入青蛙控制 = 青蛙控制;
        赋予死亡UI.SetActive(false);
        if (Application.platform != RuntimePlatform.WindowsEditor && Application.platform != RuntimePlatform.OSXEditor)
            赋予控制UI.SetActive(true);
    }

    /// <summary>
    /// 游戏结束时死亡
    /// </summary>
    public void On死亡结束游戏()
    {
        if (Application.platform != RuntimePlatform.WindowsEditor && Application.platform != RuntimePlatform.OSXEditor)
            赋予控制UI.SetActive(false);
        // The death panel appears one second later through OnWaitShow, found by name, with its
        // gold and ad parts hidden.
        Invoke("OnWaitShow", 1f);
    }

    /// <summary>
    /// 游戏结束
    /// </summary>
    /// <param name="GoldAndTypeAndIndex"></param>
    public void EndLessGameOver(int[] GoldAndTypeAndIndex)
    {
        // Index 1 of the array is a type code: 0 takes the ordinary death panel with a delayed
        // revive-ad check, and any other value goes straight to EndLessDeathCanvas, which picks
        // its sprites for 1 and 2.
        if (GoldAndTypeAndIndex[1] == 0)
        {
            if (Application.platform != RuntimePlatform.OSXEditor)
                赋予控制UI.SetActive(false);
            赋予EndLessLose金币显示.text = "+" + GoldAndTypeAndIndex[0];
            Invoke("OnEndlessWaitShow0", 1f);
        }
        else
        {
            if (Application.platform != RuntimePlatform.OSXEditor)
                赋予控制UI.SetActive(false);
            赋予无尽死亡UI.OnUpdateUI(GoldAndTypeAndIndex);
        }
    }

    private void OnWaitShow()
    {
        赋予失败showGold.SetActive(false);
        赋予失败播放Ads.SetActive(false);
        赋予死亡UI.SetActive(true);
    }

    private void OnEndlessWaitShow0()
    {
        Debug.Log("判断是否有广告，显示复活按钮");
        // The revive buttons are shown only when GuanGao.rewardAd exists at the moment the panel
        // opens.
        if (GuanGao.rewardAd != null)
        {
            mainc.主C.赋予控制组件.OnSetShowPlayAds(true);
        }
        else
        {
            mainc.主C.赋予控制组件.OnSetShowPlayAds(false);
        }
        赋予失败showGold.SetActive(true);
        赋予死亡UI.SetActive(true);
    }

    #region UI死亡部分
    /// <summary>
    /// 死亡时返回管理场景
    /// </summary>
    public void On死亡返回管理场景()
    {
        Time.timeScale = 1f;
        赋予死亡UI.SetActive(false);
        // Invoke runs on scaled time, so restoring timeScale first keeps the 0.01-second delayed
        // OnReture from stalling when the game was paused.
        Invoke("OnReture", 0.01f);
    }

    /// <summary>
    /// 死亡时返回本场景
    /// </summary>
    public void On死亡返回本场景()
    {
        Time.timeScale = 1f;

        赋予死亡UI.SetActive(false);


        // Reloading the active scene by name restarts the level from scratch.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    #endregion

    #region  UI通关部分

    /// <summary>
    /// 通关UI
    /// </summary>
    /// <param name="showGold"></param>
    public void On通关(int showGold)
    {
        Debug.Log("统计关卡成功");
        Tianti.AppLogger.onPassFail(false);
        Debug.Log("统计关卡结束");
        // The level id passed to logging is the scene name minus its first three characters, so
        // "the12" gives "12".
        Tianti.AppLogger.onSubEnd(SceneManager.GetActiveScene().name.Substring(3));
        赋予通关UI.SetActive(true);
        // Negative gold is shown as a minus and its magnitude: -5 gives "- 5", while 0 gives "+
        // 0".
        if (showGold>=0)
        {
            赋予通关金币显示.text = "+ " + showGold;
        }
        else
        {
            赋予通关金币显示.text = "- " + Mathf.Abs(showGold);
        }
    }


    /// <summary>
    /// 通关时返回管理场景
    /// </summary>
    public void On通关返回管理场景()
    {
        Time.timeScale = 1f;
        mainc.主C.OnAudioMusicStop();
        mainc.主C.OnAudioMusicPlayOneShot("Button");
        赋予控制UI.SetActive(false);

        赋予通关UI.SetActive(false);
        Invoke("OnReture", 0.01f);
    }

    private void OnReture()
    {
        mainc.主C.OnAudioMusicPlayOneShot("Button");
        赋予通关UI.SetActive(false);
        SceneManager.LoadScene("scenemanage");
    }

    /// <summary>
    /// 播放广告领取金币的按钮响应
    /// </summary>
    public void OnPlayAds()
    {
        mainc.主C.OnAudioMusicPlayOneShot("Button");
        Debug.Log("加金币广告");
        // Both gates must pass, and the reward in OnPlayAdsOver is then granted right after
        // ShowExpressRewardAd returns, within the same call.
        if (MyAdsOver.OnReturnCanOrNotOpen())
        {
            if (GuanGao.rewardAd != null)
            {
                GuanGao.ShowExpressRewardAd();
                OnPlayAdsOver();
            }
        }
    }


    /// <summary>
    /// 播放广告领取复活的按钮响应
    /// </summary>
    public void OnPlayAdsEndless()
    {
        mainc.主C.OnAudioMusicPlayOneShot("Button");
        Debug.Log("失败复活广告");
        if (MyAdsOver.OnReturnCanOrNotOpen())
        {
            if (GuanGao.rewardAd != null)
            {
                GuanGao.ShowExpressRewardAd();
                OnEndLessPlayAdsOver();
            }
        }
    }

    /// <summary>
    /// 广告结束播放后
    /// </summary>
    public void OnPlayAdsOver()
    {
        mainc.主C.OnWinPlayAdsOver();
        MyAdsOver.OnPlayAdsOver();
    }

    /// <summary>
    /// endless广告结束播放
    /// </summary>
    public void OnEndLessPlayAdsOver()
    {
        赋予无尽死亡UI.gameObject.SetActive(false);
        mainc.主C.OnBringBackToLife();
        MyAdsOver.OnPlayAdsOver();
        赋予无尽死亡UI.gameObject.SetActive(false);
    }
    /// <summary>
    /// 开启这一关后开启下一关
    /// </summary>
    public void OnNextCustom()
    {
        // nowcustom is one below the scene number. With nowcustom 2 the level is "the3" and the
        // check looks for "the4Open". When that key exists and 3 is below customcount, nowcustom
        // becomes 3 and "the4" loads. Without the key the unlock UI opens, and on the last level
        // nothing happens.
        mainc.主C.OnAudioMusicPlayOneShot("Button");
        //判断这关可以启动
        if (PlayerPrefs.HasKey("the" + (mainc.主C.nowcustom + 2) + "Open"))
        {

            bool clear = (mainc.主C.nowcustom + 1) < mainc.主C.customcount;
            if (clear)
            {

                Time.timeScale = 1f;

                赋予通关UI.SetActive(false);
                mainc.主C.nowcustom++;
                string sceneName = "the" + (mainc.主C.nowcustom + 1).ToString();
                SceneManager.LoadScene(sceneName);
            }
        }
        else
        {
            //解锁
            MyUnLockUI.OnUnlocNextCustom();
        }
    }

    /// <summary>
    /// 是否为了播放广告而隐藏返回到死亡界面
    /// </summary>
    /// <param name="canshow"></param>
    public void OnSetShowPlayAds(bool canshow)
    {
        // Both ad buttons always share one visibility state.
        PlayAdsButton1.SetActive(canshow);
        PlayAdsButton2.SetActive(canshow);
    }
        #endregion

    }
