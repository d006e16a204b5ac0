/*
 * Keeps a rolling row of background scenery along x. Awake spawns BackAmbientsCount random
 * prefabs. Once a second, Update checks whether the oldest one lies more than 500 units behind the
 * frog in mainc.主C.实例化青蛙. If so, it destroys that one and spawns a replacement beyond the newest.
 * The list stays ordered oldest first, so only index 0 is tested.
 */
using System.Collections.Generic;
using UnityEngine;

public class backAmbient : MonoBehaviour
{
    List<Transform> MyBackAmbients = new List<Transform>();
    public int BackAmbientsCount = 6;
    Vector3 AmbientsVect = new Vector3(1000f, -500f, 700f);
    [Tooltip("场景中的挡路组件，放当前相关所有挡路组件到这里")]
    public List<Transform> backAmbientTypes;
    float nowtime;


    private void Awake()
    {
        for (int i = 0; i < BackAmbientsCount; i++)
        {
            int typeIndex = Random.Range(0, backAmbientTypes.Count);

            // For slot i, x is drawn between 1000·i and 2000·i, so slot 0 sits at x 0. Y falls
            // between -600 and -350, and z between 630 and 840.
            Vector3 ranpos = new Vector3(Random.Range(AmbientsVect.x * i, AmbientsVect.x * i * 2f),
                Random.Range(AmbientsVect.y * 1.2f, AmbientsVect.y * 0.7f), Random.Range(AmbientsVect.z * 0.9f, AmbientsVect.z * 1.2f));
            Transform nowTransform = Instantiate(backAmbientTypes[typeIndex], ranpos, Quaternion.identity);

            MyBackAmbients.Add(nowTransform);
        }
    }

    void Start()
    {
    }

    void Update()
    {
        if (mainc.主C.实例化青蛙 != null)
        {
            if (mainc.主C.实例化青蛙)
            {
                nowtime += Time.deltaTime;

                if (nowtime > 1f)
                {
                    // Subtracting one instead of resetting keeps the leftover fraction, so checks
                    // stay about a second apart.
                    nowtime--;

                    if (MyBackAmbients[0].position.x + 500f < mainc.主C.实例化青蛙.transform.position.x)
                    {
                        GameObject go = MyBackAmbients[0].gameObject;

                        MyBackAmbients.RemoveAt(0);
                        Destroy(go);

                        int typeIndex = Random.Range(0, backAmbientTypes.Count);

                        // The replacement lands 700 to 1200 units past the newest x. Its y is 500
                        // to 1750 below the frog's current height.
                        Vector3 ranpos = new Vector3(MyBackAmbients[MyBackAmbients.Count - 1].position.x +
                            Random.Range(AmbientsVect.x * 0.7f, AmbientsVect.x * 1.2f),
                            mainc.主C.实例化青蛙.transform.position.y + Random.Range(AmbientsVect.y * 3.5f, AmbientsVect.y),
                            Random.Range(AmbientsVect.z * 0.9f, AmbientsVect.z * 1.2f));
                        Transform nowTransform = Instantiate(backAmbientTypes[typeIndex], ranpos, Quaternion.identity);

                        MyBackAmbients.Add(nowTransform);
                    }
                }
            }
        }
    }
}
