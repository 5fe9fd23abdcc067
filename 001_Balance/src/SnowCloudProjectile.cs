/*
 * A projectile that grows while it flies. When it disappears, it removes its vortex, stops its
 * particles, and destroys itself after disappearTime so the particles can fade out.
 */
using DG.Tweening;
using UnityEngine;

public class SnowCloudProjectile : Projectile
{
    [SerializeField]
    private float disappearTime;

    [SerializeField]
    private ParticleSystem[] particles;

    [SerializeField]
    private GameObject vortex;

    [SerializeField]
    private float scaleTo = 2f;

    protected override void Launch()
    {
        base.Launch();
        // Flight time is at least minTime, and the grow tween lasts seven times that, so the cloud
        // is still scaling toward scaleTo when it lands.
        float flightTime = Mathf.Max(lifeTime, minTime);
        base.gameObject.transform.DOScale(Vector3.one * scaleTo, flightTime * 7f);
    }

    protected override void Disappear()
    {
        Object.Destroy(vortex);
        ParticleSystem[] particleSystems = particles;
        foreach (ParticleSystem particleSystem in particleSystems)
        {
            particleSystem.Stop();
        }
        Object.Destroy(base.gameObject, disappearTime);
    }
}
