/*
 * Only exposes a public GameObject list, which Unity serializes; defines no behavior.
 */
using System.Collections.Generic;
using UnityEngine;

public class fragtexiao : MonoBehaviour
{
    public List<GameObject> texiaos;
}
