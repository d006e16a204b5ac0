/*
 * Adds a CharacterController at Start. On each left-mouse release, moves it one frame's worth of a
 * unit-per-second step along +Z and logs the start and new positions.
 */
using UnityEngine;

public class ceshiscene : MonoBehaviour
{

    public float 速度 = 10f;
    public float[] 时间s = new float[] { 0f, 10f};
    Vector3 初始位置;
    CharacterController mycha;

    void Start()
    {
        mycha = gameObject.AddComponent<CharacterController>();
        初始位置 = transform.position;
    }

    void Update()
    {
        if(Input.GetMouseButtonUp(0))
        {
            Debug.Log("初始位置" + 初始位置);
            mycha.Move(new Vector3(0f, 0f, 1f) * Time.deltaTime);
            Debug.Log("pos" + transform.position);


        }
        else
        {

        }
    }
}
