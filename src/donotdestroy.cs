/*
 * Keeps this component's GameObject alive across scene loads from Awake onward.
 */
using UnityEngine;
public class donotdestroy : MonoBehaviour
{
    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
}
