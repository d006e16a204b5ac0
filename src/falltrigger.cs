/*
 * When a collider tagged "player" enters this trigger, calls thefall on every listed falling
 * object, then disables this component.
 */
using UnityEngine;
using System.Collections.Generic;

public class falltrigger : MonoBehaviour
{
    public List<falling> needtriggers;
    void OnTriggerEnter(Collider other)
    {
        if (other.tag=="player")
        {
            foreach (falling item in needtriggers)
            {
                item.thefall();
            }
            enabled = false;
        }
    }
}
