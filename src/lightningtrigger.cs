/*
 * On contact with a "player"-tagged collider, applies 制定爆发速度 for 制定持续时间, calls On镜头拉远, and
 * destroys itself.
 */
using UnityEngine;

public class lightningtrigger : MonoBehaviour
{
    public int 制定爆发速度 = 0;
    public float 制定持续时间;

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "player")
        {
            mainc.主C.获取青蛙控制.On爆速度(制定爆发速度, 制定持续时间);
            mainc.主C.On镜头拉远();
            Destroy(this.gameObject);
        }
    }
}
