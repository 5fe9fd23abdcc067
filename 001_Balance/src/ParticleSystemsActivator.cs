/*
 * Shows a set of particle objects for a BattleHero and keeps their rotations matched to the side
 * the hero faces. Awake records each object's local rotation as its right-facing value and hides
 * the objects. Animate shows them, boosts their particle settings and applies the current side.
 * Update then reapplies rotations whenever the sign of the parent's X scale changes, and hides
 * everything once the hero is dead. Update does no work until Animate has run, since Animate sets
 * the hero and parent that Update reads.
 */
using UnityEngine;

public class ParticleSystemsActivator : MonoBehaviour
{
    /// <summary>
    /// Holds one entry per anims entry, in the same order; Awake stops early when the lengths
    /// differ or are zero.
    /// </summary>
    [SerializeField]
    protected Vector3[] leftRotations;
    [SerializeField]
    protected GameObject[] anims;
    [SerializeField]
    protected string animationName;
    protected Vector3[] rightRotations;
    [SerializeField]
    private int deltaParticles = 5;
    [SerializeField]
    private float deltaSpeed = 0.5f;
    private Transform[] _particles;
    private Transform _parentTransform;
    private BattleHero hero;

    private void DeadState()
    {
        active = false;
        if (!active)
            SetToInactive();
    }

    private void SetToInactive()
    {
        active = false;
        foreach (var a in anims)
            a.SetActive(active);
    }

    public void Animate(BattleHero hero)
    {
        if (!hero.dead)
        {
            this.hero = hero;
            if (animationName != null)
                hero.animationPlayer.Play(animationName);
            foreach (var anim in anims)
            {
                anim.SetActive(true);
            }
            for (var i = 0; i != anims.Length; i++)
            {
                var a = anims[i];
                var ps = a.GetComponent<ParticleSystem>();
                // These add to the current values, so each Animate call raises them again.
                ps.maxParticles += deltaParticles;
                ps.startSpeed += deltaSpeed;
                // This is integer division, so the default of 5 adds 2 to the emission rate.
                ps.emissionRate += deltaParticles / 2;
            }

            active = true;
            _parentTransform = transform.parent;
            prevLeft = _parentTransform.localScale.x < 0;
            UpdateRotation(prevLeft);
        }
    }

    private bool active;
    private bool prevLeft;

    void Update()
    {
        // Stays idle until Animate sets active, and again after the hero dies.
        if (!active) return;

        var left = _parentTransform.localScale.x < 0;

        if (hero.dead)
            DeadState();
        else if (left != prevLeft)
        {

            UpdateRotation(left);
        }

        prevLeft = left;
    }

    ParticleSystem[] particleSystemData;

    void Awake()
    {
        if ((leftRotations.Length != anims.Length) || (leftRotations.Length == 0))
        {
            Debug.Log("ParticleSystemsActivator rightRotations.Length != particles.Length || leftRotations.Length == 0");
            return;
        }
        _particles = new Transform[anims.Length];
        for (var i = 0; i != anims.Length; i++)
            _particles[i] = anims[i].transform;
        SetToInactive();

        rightRotations = new Vector3[leftRotations.Length];
        for (var i = 0; i != leftRotations.Length; i++)
        {
            rightRotations[i] = _particles[i].localEulerAngles;
        }
    }

    void UpdateRotation(bool left)
    {
        var t = left ? leftRotations : rightRotations;
        for (var i = 0; i != t.Length; i++)
        {
            _particles[i].localEulerAngles = t[i];
        }
    }
}
