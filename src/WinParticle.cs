/*
 * Plays every particle system in MyParticles; an empty list does nothing.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 通关粒子，放在主控物体上
/// </summary>
public class WinParticle : MonoBehaviour
{
    public List<ParticleSystem> MyParticles;

    public void OnOpenParticles()
    {
        foreach (ParticleSystem item in MyParticles)
        {
            item.Play();
        }
    }
}
