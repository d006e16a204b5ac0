/*
 * Shows the endless-mode result panel from a three-element array holding gold earned, a type code
 * and an index value.
 */
using UnityEngine;
using UnityEngine.UI;

public class EndLessDeathCanvas : MonoBehaviour
{
    public Text GoldText;
    public Text IndexText;
    public Image MainImage;
    public Image LowerRiseImage;

    public Sprite MainRiseSprite;//大的上升图片
    public Sprite MainLowerSprite;//大的下降图片

    public Sprite smallRiseSprite;//小的上升图片
    public Sprite smallLowerSprite;//小的下降图片

    public void OnUpdateUI(int[] GoldTypeIndex)
    {
        gameObject.SetActive(true);
        // Type 1 picks the lowering sprites and 2 the rising ones; any other value leaves the
        // current sprites in place.
        switch (GoldTypeIndex[1])
        {
            case 0://这个数字的GoldTypeIndex[1]在原脚本那里不会传过来所以无需处理
                break;
            case 1:
                MainImage.sprite = MainLowerSprite;
                LowerRiseImage.sprite = smallLowerSprite;
                break;
            case 2:
                MainImage.sprite = MainRiseSprite;
                LowerRiseImage.sprite = smallRiseSprite;
                break;
        }
        // With {30, 2, 5} the texts read "+30" and "5".
        GoldText.text = "+" + GoldTypeIndex[0];
        IndexText.text = GoldTypeIndex[2].ToString();
    }



}
