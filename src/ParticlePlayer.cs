/*
 * Parents this effect to a followed transform, then plays both particle systems.
 */
using UnityEngine;
public class ParticlePlayer : MonoBehaviour
{
	/// <summary>
	/// 死后瞬间的粒子特效
	/// </summary>
	public ParticleSystem MyPS1;
	/// <summary>
	/// 篮球残影粒子特效
	/// </summary>
	public ParticleSystem MyPS2;
	public void OnPlayer(Transform FollowTransform)
	{
        transform.SetParent(FollowTransform);
        // One unit below the parent's origin, in its local axes.
        transform.localPosition = new Vector3(0, -1, 0);
		MyPS1.Play();
		MyPS2.Play();
	}
}
