/*
 * Ship that keeps its 4:3 offset from the left screen edge and mirrors itself for the right side.
 * Appear sails it in and fires a volley of cannon balls, and Disappear plays the exit animation
 * and then destroys it.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(Animator))]
public class PirateShipSceneEffect : BattleSceneEffect
{
    private Animator animator;

    [SerializeField]
    CannonBallHitHeroEffect cannonBall;

    [SerializeField]
    ShipCannon[] cannons;

    [SerializeField]
    int shootCounts = 6;

    [SerializeField]
    float delayBetweenShoots = 0.3f;

    [SerializeField]
    float emptyTargetOffset = 20;

    [SerializeField]
    float emptyLifeTime = 3;

    void Awake()
    {
        animator = GetComponent<Animator>();
        SetAspect();
        
        transform.position += new Vector3(0, 0, -5);
    }

    void SetAspect()
    {
        var aspect = 4 / 3f;
        // Keeps the ship's 4:3 distance from the left edge at any aspect: with size 5, aspect 16/9
        // and x -5, originalX is -1.667 and trueX is -8.889, so x becomes -7.222.
        var originalX = -Camera.main.orthographicSize * aspect - transform.position.x;
        
        var trueX = -Camera.main.orthographicSize * Camera.main.aspect;

        transform.SetX(trueX - originalX);
    }

    public override void SetSide(bool isLeftSide)
    {
        base.SetSide(isLeftSide);
        
        if (!isLeftSide)
            transform.InvertX();
    }

    public override void Appear()
    {
        animator.Play("ship_appear");

        StartCoroutine(StartShoot());
    }

    IEnumerator StartShoot()
    {
        // The first shot comes one second after Appear; with 6 shots 0.3 s apart, the volley ends
        // 2.8 s after Appear.
        yield return new WaitForSeconds(1);

        for (int i = 0; i < shootCounts; i++)
        {
            yield return new WaitForSeconds(delayBetweenShoots);

            var cb = Scene.Instantiate(cannonBall);
            cb.gameObject.UpdateSortingLayer(true);

            // Cannons are used in turn, so 6 shots from 4 cannons fire cannons 0, 1, 2, 3, 0, 1.
            var cannon = cannons[i % cannons.Length];
            cannon.Shot();

            cb.transform.position = cannon.end.position;

            cb.Shot(
                transform.position + new Vector3(IsLeftSide ? emptyTargetOffset : -emptyTargetOffset, -5, 0), 
                emptyLifeTime);
        }
    }

    public override void Disappear()
    {
        animator.Play("ship_disappear");
        Destroy(gameObject, 2);
    }
}
