/// <summary>
/// Turns the hero's CatBowLightEffect on while the effect shows and off when it ends, then destroys
/// the effect at once. A hero without that component only gets an error logged.
/// </summary>
public class catSpeedUpAttack : BattleHeroEffect
{
    protected override void Appear()
    {
        SetActiveEffect(true);
    }

    protected override void Disappear()
    {
        SetActiveEffect(false);
        Destroy(0f);
    }

    private void SetActiveEffect(bool value)
    {
        CatBowLightEffect componentInChildren = hero.gameObject.GetComponentInChildren<CatBowLightEffect>();
        if (componentInChildren != null)
        {
            componentInChildren.SetActiveEffect(value);
        }
        else
        {
            LogModule<LogModuleConfigs.BattleAnim>.e("CatBowLightEffect == null");
        }
    }
}
