/*
 * On Disappear, stops the snow particle systems, removes the splash at once and destroys the
 * effect after diactivationTime.
 */
using UnityEngine;

public class SnowFallSceneEffect : CommonSceneEffect
{
    [SerializeField]
    protected ParticleSystem[] snows;

    [SerializeField]
    protected GameObject splash;

    [SerializeField]
    protected float diactivationTime = 1f;

    public override void Disappear()
    {
        foreach (var s in snows)
            s.Stop();

        Destroy(splash);
        Destroy(gameObject, diactivationTime);
    }
}
