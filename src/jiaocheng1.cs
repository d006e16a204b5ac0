/*
 * Shows tutorial texts as the frog enters screen-space rectangles in sequence. Only the current
 * rectangle is checked. Entering it shows its text for 4 seconds, marks it done, and advances.
 * Passing its right edge without entering skips to the next one. After the last event the
 * component disables itself and clears the text 4 seconds later through Invoke.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class jiaocheng1 : MonoBehaviour
{
    public List<string> ShowInfos;
    public Text ShowUI;
    /// <summary>
    /// Set in the Inspector as (x, y, width, height) and rewritten in Awake to (minX, minY, maxX,
    /// maxY). There must be at least as many rectangles as ShowInfos entries.
    /// </summary>
    public List<Vector4> tartgetEnter2DPos;
    public List<bool> ishanpan = new List<bool>();
    Transform tartgetFrog;

    int nowEventIndex = 0;

    /// <summary>
    /// Index 0 is the running countdown and index 1 is the value it is reset to when a text
    /// appears.
    /// </summary>
    float[] UiCloseTime = new float[2] { 4, 4 };
    bool UIisopen = false;

    private void Awake()
    {
        for (int i = 0; i < tartgetEnter2DPos.Count; i++)
        {
            // For example, (5, 0, 3, 2) becomes (5, 0, 8, 2).
            tartgetEnter2DPos[i] = new Vector4(tartgetEnter2DPos[i].x, tartgetEnter2DPos[i].y, tartgetEnter2DPos[i].x + tartgetEnter2DPos[i].z, tartgetEnter2DPos[i].w + tartgetEnter2DPos[i].y);
            ishanpan.Add(false);
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        tartgetFrog = mainc.主C.实例化青蛙.transform;
    }


    // Update is called once per frame
    void Update()
    {
        OnchekPos();
        OnchekTime();
    }
    /// <summary>
    /// 计时器关闭控件  
    /// </summary>
    void OnchekTime()
    {
        // The text is cleared once, when the countdown has run out while a text is shown.
        if (UiCloseTime[0] > 0)
        {
            UiCloseTime[0] -= Time.deltaTime;
        }
        else if (UIisopen)
        {
            UIisopen = false;
            ShowUI.text = null;
        }
    }
    void OnchekPos()
    {
        if (tartgetFrog != null)
        {
            if (!ishanpan[nowEventIndex])
            {
                if (tartgetFrog.position.x >= tartgetEnter2DPos[nowEventIndex].x)
                {
                    if (tartgetFrog.position.y >= tartgetEnter2DPos[nowEventIndex].y)
                    {
                        if (tartgetFrog.position.x <= tartgetEnter2DPos[nowEventIndex].z)
                        {
                            if (tartgetFrog.position.y <= tartgetEnter2DPos[nowEventIndex].w)
                            {
                                Onhanpen();
                            }
                        }
                    }
                }
                if (tartgetFrog.position.x > tartgetEnter2DPos[nowEventIndex].z)
                {
                    if (nowEventIndex + 1 < ShowInfos.Count)
                    {
                        nowEventIndex++;
                    }
                    else
                    {
                        // Disabling stops Update and with it OnchekTime, which is why the text is
                        // cleared by Invoke instead.
                        this.enabled = false;
                        Invoke("OncleareUI", 4);
                    }
                }
            }
        }

    }
    void Onhanpen()
    {
        UiCloseTime[0] = UiCloseTime[1];
        UIisopen = true;
        ShowUI.text = ShowInfos[nowEventIndex];
        ishanpan[nowEventIndex] = true;
        if (nowEventIndex + 1 < ShowInfos.Count)
        {
            nowEventIndex++;
        }
        else
        {
            this.enabled = false;
            Invoke("OncleareUI", 4);
        }
    }


    private void OncleareUI()
    {
        ShowUI.text = null;
    }
}
