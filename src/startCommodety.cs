/*
 * Spawns one showCommodetys prefab, picked by a saved index, as a child on Awake.
 */
using System.Collections.Generic;
using UnityEngine;

public class startCommodety : MonoBehaviour
{
    public List<GameObject> showCommodetys;

    void Awake()
    {
        // An unset nowCommodety key reads as 0, and the index must lie within showCommodetys.
        GameObject commodety= Instantiate(showCommodetys[PlayerPrefs.GetInt("nowCommodety")],transform.position, Quaternion.identity);
        commodety.transform.SetParent(transform);
    }
}
