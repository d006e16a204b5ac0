/*
 * Keeps the player's coin total in PlayerPrefs under "MyCoins" and pays out or charges it per
 * level. Level indices are zero-based in the lists, but the per-level keys use index plus one. A
 * full first-win reward is paid once per level. Later wins and post-video rewards pay a rounded-up
 * fraction of it, stored in PassCustomsGold for the caller to read.
 */
using System.Collections.Generic;
using UnityEngine;

public class GoldOpenCustom : MonoBehaviour
{
    /// <summary>
    /// 存放首胜场金币数量
    /// key 关卡 ，value 金币
    /// </summary>
    public List<int> 首胜金币 = new List<int>(30);
    /// <summary>
    /// 存放关卡解锁金币的数量
    /// </summary>
    public List<int> 关卡解锁金币 = new List<int>(30);
    [HideInInspector]
    public int PassCustomsGold;
    /// <summary>
    /// 调取方告诉通过关卡取获取金币数量
    /// </summary>
    /// <param name="custom">制定关卡</param>
    public void OnWin(int custom)
    {
        // The "FistWin" key marks a level as already won, so only the first call for a level pays
        // the full 首胜金币 entry.
        if (!PlayerPrefs.HasKey("the" + (custom + 1) + "FistWin"))
        {
            PlayerPrefs.SetString("the" + (custom + 1) + "FistWin", "true");
            int coins = PlayerPrefs.GetInt("MyCoins", 0);
            PassCustomsGold = 首胜金币[custom];
            coins += PassCustomsGold;
            PlayerPrefs.SetInt("MyCoins", coins);
        }
        else
        {
            int coins = PlayerPrefs.GetInt("MyCoins", 0);
            // A repeat win pays 10 percent, rounded up; a reward of 25 gives ceil(2.5) = 3.
            PassCustomsGold = Mathf.CeilToInt(首胜金币[custom] * 0.1f);
            coins += PassCustomsGold;
            PlayerPrefs.SetInt("MyCoins", coins);
        }
        PlayerPrefs.Save();
    }
    /// <summary>
    /// 调取方告诉解锁那个关卡
    /// </summary>
    /// <param name="custom">制定关卡key</param>
    /// <returns></returns>
    public bool OnOpenCustom(int custom)
    {
        int coins = PlayerPrefs.GetInt("MyCoins", 0);
        // An equal balance is enough, and leaves the total at zero. A short balance changes
        // nothing and returns false.
        if (coins >= 关卡解锁金币[custom])
        {
            coins = coins - 关卡解锁金币[custom];
            // Unlocking writes the "the{n}Open" flag alongside the reduced balance, and both are
            // saved together.
            PlayerPrefs.SetString("the" + (custom + 1) + "Open", "true");
            PlayerPrefs.SetInt("MyCoins", coins);
            PlayerPrefs.Save();
            return true;
        }
        else
        {
            return false;
        }
    }

    public int OnUnlockGold(int Customs)
    {
        return 关卡解锁金币[Customs];
    }
    /// <summary>
    /// 通关关卡后观看视频会调用
    /// </summary>
    /// <param name="customs"></param>
    public void OnWinPlayAdsOver(int customs)
    {
        int coins = PlayerPrefs.GetInt("MyCoins", 0);
        int multiple = 2;
        // The reward is 10 percent doubled, rounded up, whether or not this is a first win: a
        // reward of 25 gives ceil(5.0) = 5.
        PassCustomsGold = Mathf.CeilToInt(首胜金币[customs] * 0.1f * multiple);
        coins += PassCustomsGold;
        PlayerPrefs.SetInt("MyCoins", coins);
        PlayerPrefs.Save();
        // The payout is passed on to On通关 after it has been saved.
        mainc.主C.赋予控制组件.On通关(PassCustomsGold);
    }
}
