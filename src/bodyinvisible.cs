/*
 * When this object's renderer is no longer seen by any camera, calls On死亡 on the assigned
 * frogcontroller0, or logs if none is set.
 */
using UnityEngine;

public class bodyinvisible : MonoBehaviour
{
    public frogcontroller0 赋予frogcontroller0;

    private void Awake()
    {

    }

    void Start() { }

    void OnBecameInvisible()
    {
        if (赋予frogcontroller0)
        {
            赋予frogcontroller0.On死亡();
        }
        else
        {
            Debug.Log("请赋予摄像机看不到之后的 脚本的 死亡方法");
        }
    }
}
