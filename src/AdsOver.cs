/*
 * Runs a cooldown after an ad finishes. OnPlayAdsOver enables the component and sets nowCD to 120
 * seconds. Update then counts down and writes the time to every listed Text about twice a second.
 * At zero it clears the texts and disables itself. OnReturnCanOrNotOpen returns true only once
 * nowCD has run out.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AdsOver : MonoBehaviour
{
    private float CDtime = 120f;
    public float nowCD = 0f;
    /// <summary>
    /// Index 0 is the time until the next text refresh, and index 1 is the refresh interval.
    /// Because index 0 starts at zero, the first countdown frame refreshes at once.
    /// </summary>
    float[] updatetimeS = new float[] { 0f, 0.5f };
    [Tooltip("文本框要显示信息，把想要显示的文本放到这里")]
    public List<Text> ShowTimeTexts;

    void Start()
    {
        // Starting disabled keeps Update idle until OnPlayAdsOver turns it on.
        this.enabled = false;
    }

    void Update()
    {
        if (nowCD > 0f)
        {
            nowCD -= Time.deltaTime;

            if (updatetimeS[0] > 0f)
            {
                updatetimeS[0] -= Time.deltaTime;
            }
            else
            {
                // Adding the interval, rather than assigning it, carries any overshoot into the
                // next period.
                updatetimeS[0] += updatetimeS[1];
                updatetimeS[0] -= Time.deltaTime;

                // Seconds are zero-padded: 95.4 s shows "01:35" and 65 s shows "01:05".
                string timeText = "0" + (int)(nowCD / 60f) + ":" + ((int)(nowCD % 60f)).ToString("00");

                foreach (Text item in ShowTimeTexts)
                {
                    item.text = timeText;
                }
            }
        }
        else
        {
            nowCD = 0f;
            foreach (Text item in ShowTimeTexts)
            {
                item.text = null;
            }
            this.enabled = false;
        }
    }

    /// <summary>
    /// 填入广告方法后钩子触发
    /// </summary>
    public void OnPlayAdsOver()
    {
        if (!this.enabled)
        {
            this.enabled = true;
            //显示时间
            nowCD = CDtime;
        }
    }
    /// <summary>
    /// 改进《广告触发后，如果已经触发一次，就不能再触发一次》
    /// </summary>
    public bool OnReturnCanOrNotOpen()
    {
        if (nowCD <= 0f)
        {
            return true;
        }
        return false;
    }
}
