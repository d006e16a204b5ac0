/*
 * Holds per-frog tuning values set on the component. It has no behaviour.
 */
using UnityEngine;

public class frogdata : MonoBehaviour
{
    public float frog舌头长度 = 10;
    public Vector3 frog控制器中心 = new Vector3(0.03f, -0.09f, 0);
    public float frog控制器半径 = 0.5f;
    public float forgHight = 1;
    public Vector3 frog模型scale = Vector3.one;
}
