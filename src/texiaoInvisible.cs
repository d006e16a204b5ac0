/*
 * Keeps texiao active only while this object is seen by a camera, starting hidden.
 */
using UnityEngine;

public class texiaoInvisible : MonoBehaviour
{
    public GameObject texiao;

    void Awake()
    {
        texiao.SetActive(false);
    }

    void OnBecameInvisible()
    {
        texiao.SetActive(false);
    }
    void OnBecameVisible()
    {
        texiao.SetActive(true);
    }

}
