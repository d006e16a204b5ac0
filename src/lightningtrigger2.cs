/*
 * Gives the same boost as lightningtrigger but stays in the scene, hiding its sprite for 2
 * seconds. The collider is left on, so it can fire again while hidden.
 */
using UnityEngine;

public class lightningtrigger2 : MonoBehaviour
{
    public int 制定爆发速度 = 0;
    public float 制定持续时间;
    public SpriteRenderer Mysprite;
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "player")
        {
            mainc.主C.获取青蛙控制.On爆速度(制定爆发速度, 制定持续时间);
            mainc.主C.On镜头拉远();
            Mysprite.enabled = false;
            Invoke("Onresetting",2);
        }
    }

    void Onresetting()
    {
        Mysprite.enabled = true;
    }
}
