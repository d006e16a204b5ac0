using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Refreshes the distance text every 0.5 seconds instead of every frame.
/// </summary>
public class runDistance : MonoBehaviour
{
    public Text showUI;
    float[] theTimes = new float[]{ 0f, 0.5f };
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (theTimes[0] > 0)
        {
            theTimes[0] -= Time.deltaTime;
        }
        else
        {
            // Carries the overshoot into the next interval, so the update rate does not drift.
            theTimes[0] = theTimes[0] + theTimes[1]-Time.deltaTime;
            OnShowDistance();
        }
    }
    void OnShowDistance() {
        if (mainc.主C.实例化青蛙 != null)
        {
            // Distance is the frog's x position truncated to whole units.
            showUI.text = " " + (int)mainc.主C.实例化青蛙.transform.position.x;
        }
    }
}
