/*
 * Wave effect that starts its animation part-way through, depending on how far across the screen
 * it sits, and keeps only the particles for its side.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class WaveSceneEffect : CommonSceneEffect
{
    [SerializeField]
    private GameObject wayParticles;

    [SerializeField]
    private GameObject leftSideParticles;

    [SerializeField]
    private GameObject rightSideParticles;

    [SerializeField]
    private Animator animator;

    [SerializeField]
    private float startPositionX = 26;

    [SerializeField]
    private float maxScreenWidth = 16;

	public override void Appear()
	{
		base.Appear();

        var x = maxScreenWidth + (IsLeftSide ? -transform.position.x : transform.position.x);

        // On the left, position x -10 gives 26 and a normalized start of 0, while position 0 gives
        // 16 and a start of about 0.385.
        animator.Play("WaterWoman_effect_4", -1, Mathf.Clamp01(1 - x / startPositionX));
        
        if (IsLeftSide == true)
        {
            rightSideParticles.SetActive(false);
        }
        else
        {
            leftSideParticles.SetActive(false);

            var waterRotation = wayParticles.transform.eulerAngles;
            waterRotation.y -= 180;

            wayParticles.transform.eulerAngles = waterRotation;
        }
    }
}
