/*
 * Repositions four menu buttons in Awake from the platform and screen size on mainc.主C, which must
 * already be set when this Awake runs. Other platforms keep their authored layout, and the return
 * buttons and texts are never moved here.
 */
using UnityEngine;
using UnityEngine.UI;
public class scenemanageUIscale : MonoBehaviour
{
    public RectTransform 类型选择关卡;
    public RectTransform 类型选择无尽;
    public RectTransform 无尽选择递增;
    public RectTransform 无尽选择随机;
    public RectTransform 返回;
    public RectTransform 返回sub;

    public Text PassThroughText;
    public Text EndLessText;
    public Text incrementalText;
    public Text randomtext;

    private void Awake()
    {
        if (mainc.主C.当前平台 == mainc.平台.ipad)
        {
            // With a 屏幕尺寸 of 900 by 768 this gives (300, -192): a third of the width, and a
            // quarter of the height downward.
            类型选择关卡.anchoredPosition = new Vector2(Mathf.CeilToInt(mainc.主C.屏幕尺寸.x / 3) , -Mathf.CeilToInt(mainc.主C.屏幕尺寸.y / 4));

            类型选择无尽.anchoredPosition = new Vector2(Mathf.CeilToInt(mainc.主C.屏幕尺寸.x / 3),  Mathf.CeilToInt(mainc.主C.屏幕尺寸.y *0.1f));

            无尽选择递增.anchoredPosition = new Vector2(Mathf.CeilToInt(mainc.主C.屏幕尺寸.x * 0.2f),  0);

            // With a height of 768 the vertical offset is -(384 - 48) = -336, half the height less
            // a sixteenth.
            无尽选择随机.anchoredPosition = new Vector2(Mathf.CeilToInt(mainc.主C.屏幕尺寸.x * 0.2f), -Mathf.CeilToInt(mainc.主C.屏幕尺寸.y /2- Mathf.CeilToInt(mainc.主C.屏幕尺寸.y / 16)));
        }
        else if (mainc.主C.当前平台 == mainc.平台.iphone)
        {
            // Same as the ipad branch except 类型选择关卡 drops by a fifth of the height rather than a
            // quarter.
            类型选择关卡.anchoredPosition = new Vector2(Mathf.CeilToInt(mainc.主C.屏幕尺寸.x / 3), -Mathf.CeilToInt(mainc.主C.屏幕尺寸.y / 5));

            类型选择无尽.anchoredPosition = new Vector2(Mathf.CeilToInt(mainc.主C.屏幕尺寸.x / 3),  Mathf.CeilToInt(mainc.主C.屏幕尺寸.y * 0.1f));

            无尽选择递增.anchoredPosition = new Vector2((Mathf.CeilToInt(mainc.主C.屏幕尺寸.x * 0.2f)), 0);

            无尽选择随机.anchoredPosition = new Vector2((Mathf.CeilToInt(mainc.主C.屏幕尺寸.x * 0.2f)), -Mathf.CeilToInt(mainc.主C.屏幕尺寸.y / 2 - Mathf.CeilToInt(mainc.主C.屏幕尺寸.y / 16)));
        }
    }
}
