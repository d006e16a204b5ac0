/*
 * Holds UI references plus a hidden score and open flag for one level entry, with no behaviour of
 * its own.
 */
using Easyd.AD;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class thecustoms : MonoBehaviour
{
    public Text showname;
    public Text shoucount;
    public RectTransform myRectTF;
    public Image myImage;
    public Sprite openCustomsSprite;

    public Image goldImage;
    public Text goldText;

    [HideInInspector]
    public int theScores = 0;
    [HideInInspector]
    public bool openCustoms = false;
}
