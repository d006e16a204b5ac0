/*
 * Only holds references to the record-match panel, its two texts and an image.
 */
using UnityEngine;
using UnityEngine.UI;
public class PlayerShowEndLessUI : MonoBehaviour
{
	/// <summary>
	/// 显示记录赛时UI
	/// </summary>
	public RectTransform showRect;
	public Text showText;
    public Text scoreText;
    public Image showImage;
}
