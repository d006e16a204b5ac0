/*
 * Shows a panel offering to unlock level custom for gold, with the cost taken from
 * mainc.主C.OnUnlockGold. When the level select opens it, a successful unlock refreshes that
 * screen. When the win screen opens it, MyScenemanage is null and a success moves on to the next
 * level.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 解锁关卡界面，由关卡选择的未开启关卡和通关界面的下一关调用
/// </summary>
public class UnlockUI : MonoBehaviour
{
    public GameObject UnlockPanel;
    public Text customText;//关卡
    public Text goldText;//解锁金币
    public GameObject goldNoEnough;//金币不足提示
    int willUnlockCustom;
    myscenemanage MyScenemanage;//通关界面调用时为空

    /// <summary>
    /// 打开解锁界面
    /// </summary>
    public void OnOpenUnlockUI(int custom, myscenemanage scenemanage)
    {
        willUnlockCustom = custom;
        MyScenemanage = scenemanage;
        // Levels are indexed from 0 but shown from 1; index 0 displays "1".
        customText.text = (custom + 1).ToString();
        goldText.text = mainc.主C.OnUnlockGold(custom).ToString();
        goldNoEnough.SetActive(false);
        UnlockPanel.SetActive(true);
    }
    /// <summary>
    /// 通关界面解锁下一关，最后一关之后没有可解锁的关卡
    /// </summary>
    public void OnUnlocNextCustom()
    {
        // With customcount 10, nowcustom 9 is the last level, so nothing opens.
        if (mainc.主C.nowcustom + 1 < mainc.主C.customcount)
            OnOpenUnlockUI(mainc.主C.nowcustom + 1, null);
    }
    /// <summary>
    /// 确定解锁：金币足够时关闭，关卡选择中刷新关卡，通关界面中进入下一关
    /// </summary>
    public void OnYes()
    {
        if (mainc.主C.OnUnlockCustom(willUnlockCustom))
        {
            // The panel is closed, and myscenemanage re-enabled, before the refresh or the level
            // change.
            OnNo();
            if (MyScenemanage)
                MyScenemanage.OnUnlockCustomsSucess(willUnlockCustom);
            else
                mainc.主C.赋予控制组件.OnNextCustom();
        }
        else
        {
            goldNoEnough.SetActive(true);
        }
    }
    /// <summary>
    /// 关闭界面，关卡选择重新接收输入
    /// </summary>
    public void OnNo()
    {
        UnlockPanel.SetActive(false);
        if (MyScenemanage)
            MyScenemanage.enabled = true;
    }
}
