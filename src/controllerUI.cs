/*
 * Forwards a pointer entering this UI element to 赋予控制脚本 by calling the method named 方法名 through
 * SendMessage, skipping names shorter than two characters.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class controllerUI : MonoBehaviour, IPointerEnterHandler
{
    /// <summary>
    /// ui控制脚本
    /// </summary>
    public controllermanage 赋予控制脚本;

    /// <summary>
    /// 脚本中的方法名
    /// </summary>
    public string 方法名;

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (方法名.Length > 1)
        {
            赋予控制脚本.SendMessage(方法名);
        }
    }



}
