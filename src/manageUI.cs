/*
 * Drives the main menu screen. Awake keeps one instance in MyInstance, shows the remove-ads entry
 * only while the Commodity6 preference key is absent, and loads the sliders and toggles from
 * PlayerPrefs. Start then pushes the toggle states onto mainc.主C.赋予CCC and 赋予DOFD. The public
 * handlers play a button sound through mainc.主C, then switch panels, load scenes or start the
 * RemoveAds purchase. OnSettingCCC and OnSettingDOFD apply a toggle at once, while PlayerPrefs is
 * written only when OnMySetRetrue closes the settings panel.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class manageUI : MonoBehaviour
{
    //红框选项Camera
    public GameObject ForgCamera;
    //设置栏
    public GameObject SetUI;
    //去除广告
    public GameObject RemoveAdsShowUI;
    public GameObject RemoveAdsUI;
    public Slider musicUI;    
    public Slider sourceUI;
    public Toggle toggleCCC;
    public Toggle toggleDOFD;
    //单例
    public static manageUI MyInstance = null;
    private void Awake()
    {
        if (MyInstance == null) 
        {
            MyInstance = this;
            if (PlayerPrefs.HasKey("Commodity6"))
            {
                RemoveAdsShowUI.SetActive(false);
            }
            else
            {
                RemoveAdsShowUI.SetActive(true);
            }
            RemoveAdsUI.SetActive(false);
        }
        else
        {
            // Only this component is removed, not its GameObject, and the preference loading below
            // still runs for it because this branch does not return.
            Destroy(this);
        }
        RemoveAdsUI.SetActive(false);
        sourceUI.value=PlayerPrefs.GetFloat("Source",0.5f);
        musicUI.value=PlayerPrefs.GetFloat("Music",0.5f);
        // Stored as 1 or 0. CCC defaults to on and DOFD to off when the key is missing, and any
        // value below 1 reads as off.
        int tempCCC=PlayerPrefs.GetInt("CCC",1);
        int tempDOFD=PlayerPrefs.GetInt("DOFD",0);
        if (tempCCC<1)
        {
            toggleCCC.isOn=false;
        }
        else
        {
            toggleCCC.isOn=true;
        }
        if (tempDOFD<1)
        {
            toggleDOFD.isOn=false;
        }
        else
        {
            toggleDOFD.isOn=true;
        }
    }
    void Start()
    {
        // Runs after Awake has set the toggles from PlayerPrefs, so both components start in the
        // saved state.
        mainc.主C.赋予CCC.enabled=toggleCCC.isOn;
        mainc.主C.赋予DOFD.enabled=toggleDOFD.isOn;
        SetUI.SetActive(false);
    }
    /// <summary>
    /// 选择场景
    /// </summary>
    public void On选择场景()
    {
        Example.GuanGao.ShowExpressBannerAd();
        mainc.主C.OnAudioMusicPlayOneShot("Button");
        SceneManager.LoadScene("scenemanage");
    }
    /// <summary>
    /// 退出程序
    /// </summary>
    public void On退出程序()
    {
        mainc.主C.On退出程序();
    }
    /// <summary>
    /// 打开菜单
    /// </summary>
    public void OnMySet() 
    {
        mainc.主C.OnAudioMusicPlayOneShot("Button");
        ForgCamera.SetActive(false);
        SetUI.SetActive(true);
    }
    /// <summary>
    /// 关闭菜单
    /// </summary>
    public void OnMySetRetrue()  
    {
        // Writes both toggles back as 1 or 0 in the form Awake reads them, then asks mainc.主C to
        // save the audio settings before restoring ForgCamera.
        mainc.主C.OnAudioMusicPlayOneShot("Button");
        if (toggleCCC.isOn)                                             
        { 
           PlayerPrefs.SetInt("CCC",1);
        }
        else
        {
            PlayerPrefs.SetInt("CCC",0);
        }
        if (toggleDOFD.isOn)
        { 
           PlayerPrefs.SetInt("DOFD",1);
        }
        else
        {
            PlayerPrefs.SetInt("DOFD",0);
        }
        mainc.主C.OnSaveAudio();
        ForgCamera.SetActive(true);
        SetUI.SetActive(false);
    }
    /// <summary>
    /// 调节音乐
    /// </summary>
    public void On音乐() 
    {
        mainc.主C.OnSetMusic(musicUI.value);
    }
    /// <summary>
    /// 调节音效
    /// </summary>
    public void On音效()  
    {
        mainc.主C.OnSetSource(sourceUI.value);
    }
    /// <summary>
    /// CCC开关
    /// </summary>
    public void OnSettingCCC(Toggle myToggle) 
    {
        mainc.主C.赋予CCC.enabled=myToggle.isOn;
    }
    /// <summary>
    /// DOFD开关
    /// </summary>
    public void OnSettingDOFD(Toggle myToggle) 
    {
        mainc.主C.赋予DOFD.enabled=myToggle.isOn;
    }
    /// <summary>
    /// 打开商铺
    /// </summary>
    public void OnShopping() 
    {
        mainc.主C.OnAudioMusicPlayOneShot("Button");
        SceneManager.LoadScene("shopping");
    }
    /// <summary>
    /// 打开排行榜
    /// </summary>
    public void OnOpenLeaderBoard()
    {
        mainc.主C.OnAudioMusicPlayOneShot("Button");
        mainc.主C.OnOpenLeaderboard();
    }
    /// <summary>
    /// 打开去广告窗口
    /// </summary>
    public void OnRemoveAdsUIClick() 
    {
        mainc.主C.OnAudioMusicPlayOneShot("Button");
        RemoveAdsUI.SetActive(true);
    }
    /// <summary>
    /// 去除广告完成
    /// </summary>
    public void OnRemoveAdsComplete() 
    {
        RemoveAdsShowUI.SetActive(false);
        RemoveAdsUI.SetActive(false);
    }
    /// <summary>
    /// 去除广告是
    /// </summary>
    public void OnRemoveAdsyes() 
    {
        mainc.主C.OnAudioMusicPlayOneShot("Button");
        // Only plays the sound and forwards the RemoveAds id to ThePurchase. The two panels are
        // hidden by OnRemoveAdsComplete, not here.
        ThePurchase.MyInstance.PurchaseButtonClick("RemoveAds");
    }
    /// <summary>
    /// 去除广告否
    /// </summary>
    public void OnRemoveAdsno() 
    {
        mainc.主C.OnAudioMusicPlayOneShot("Button");
        RemoveAdsUI.SetActive(false);
    }
}
