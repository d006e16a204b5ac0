/*
 * Shows a frame-rate readout on this object's Text. Each frame it adds one instantaneous FPS
 * sample, and once updateInterval has elapsed it writes the average, colours it, and resets the
 * counters.
 */
using UnityEngine;
using UnityEngine.UI;
using System;


public class HUDFPS : MonoBehaviour
{
    public float updateInterval = 0.5F;
    private float accum = 0;
    private int frames = 0;

    public Color highFPS = new Color(0.1f, 0.91f, 1.0f, 1.0f);
    private float timeleft;

    private Text MyText;

    private void Start()
    {
        MyText = GetComponent<Text>();
        timeleft = updateInterval;
    }


    void Update()
    {
        timeleft -= Time.deltaTime;
        // Each sample is timeScale divided by deltaTime, so at timeScale 0.5 a true 60 FPS reads
        // as 30.
        accum += Time.timeScale / Time.deltaTime;
        frames++;
        if (timeleft <= 0.0)
        {
            float fps = accum / frames;
            string format = System.String.Format("{0:F2} FPS", fps);
            MyText.text = format;

            // Averages below 10 show red and averages below 24 show yellow. Anything else uses
            // highFPS.
            if (fps < 10)
                MyText.color = Color.red;
            else
                if (fps < 24)
                MyText.color = Color.yellow;
            else
                MyText.color = highFPS;
            timeleft = updateInterval;
            accum = 0.0F;
            frames = 0;
        }
    }
}
