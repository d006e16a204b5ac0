/*
 * Each frame redraws the LineRenderer along the Bezier curve from 起点 through 控制点 to 终点, using 线点数
 * sampled points.
 */
using UnityEngine;

public class ceshi4 : MonoBehaviour
{

    public Transform 起点,终点,控制点;
    public int 线点数 = 30;
    public LineRenderer 渲染线;

    void Start()
    {
        渲染线.positionCount = 0;
    }

    void Update()
    {
        Vector3[] pos = bezier.GetBeizerList(起点.position, 控制点.position, 终点.position, 线点数);
        渲染线.positionCount = 线点数;
        渲染线.SetPositions(pos);
    }
}
