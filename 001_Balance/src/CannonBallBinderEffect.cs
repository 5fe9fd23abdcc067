/*
 * On Appear, hands the target hero and this effect's lifeTime to the first unbound
 * CannonBallHitHeroEffect found in the scene. On Disappear, it makes that ball explode and
 * destroys itself. If no unbound ball exists, it logs an error and only destroys itself.
 */
using UnityEngine;

public class CannonBallBinderEffect : BattleHeroEffect
{
    CannonBallHitHeroEffect cannonBall;

    protected override void Appear()
    {
        var cannonBalls = FindObjectsOfType<CannonBallHitHeroEffect>();

        foreach(var ball in cannonBalls)
        {
            // FindObjectsOfType returns objects in no defined order, so any unbound ball may be
            // chosen.
            if(!ball.binded)
            {
                ball.BindToHero(hero, lifeTime);
                cannonBall = ball;
                return;
            }
        }

        LogModule<LogModuleConfigs.BattleAnim>.e("Can't Find CannonBall");
    }

    protected override void Disappear()
    {
        if(cannonBall != null)
            cannonBall.Hit();
        
        Destroy(0);
    }
}
