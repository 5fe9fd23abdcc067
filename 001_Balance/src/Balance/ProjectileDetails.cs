/*
 * Pairs a projectile prefab reference with its speed setting, which is Default unless changed.
 */
namespace Balance
{
    public class ProjectileDetails : BalanceObject<ProjectileDetails>
    {
        public AssetRef<Projectile> prefab;
        public Projectile.Speed speed = Projectile.Speed.Default;
    }    
}
