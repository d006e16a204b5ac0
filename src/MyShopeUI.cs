/*
 * Drives a shop screen: it swaps the currency icon between gold and dollar sprites, returns to the
 * "start" scene, and shows a not-enough-gold notice that hides itself after two seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MyShopeUI : MonoBehaviour{

    public Text MyGold;//金币数量
    public Text commodityName;//显示的商品名称
    public Image dollarImage;//货币类型图片
    public Image suoImage;//锁图片
    public Text commodityPrice;

    public GameObject purchase;//后三个选酥的按钮
    public GameObject choice;

    public Image purchaseImage;
    public Image choiceImage;//底
    public Image restoreImage;
    public Text purText;
    public Text choText;

    public Sprite dollarSprite;//货币种类图片
    public Sprite goldSprite;

    public GameObject goldNoEnough;

    void Awake(){
        // Hidden at startup so the notice appears only when OnShowGoldNotEnough runs.
        goldNoEnough.SetActive(false);
    }
    public void OnPurchaseGoldType()//选择金币购买
    {
        dollarImage.sprite = goldSprite;
    }

    public void OnPurchaseDollarType()//选择美金购买
    {
        dollarImage.sprite = dollarSprite;
    }

    public void OnReturnStartScene()
    {
        SceneManager.LoadScene("start");
    }

    public void OnShowGoldNotEnough()
    {
        goldNoEnough.SetActive(true);
        // Invoke finds the method by this name string, so renaming OnCloseGoldNotEnough without
        // updating it leaves the notice open.
        Invoke("OnCloseGoldNotEnough", 2);
    }

    private void OnCloseGoldNotEnough()
    {
        goldNoEnough.SetActive(false);
    }

}
