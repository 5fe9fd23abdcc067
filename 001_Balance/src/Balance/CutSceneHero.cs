/*
 * Cut scene hero data: a view asset reference plus a name got by passing nameKey to LC.T.
 */
using NetworkProtocol;
using UnityEngine;

namespace Balance
{
public class CutSceneHero : BalanceObject<CutSceneHero>
{
    [SerializeField]
    protected string nameKey;
    public AssetRef<CutSceneHeroView> hero;

    public string heroName
    {
        get
        {
            return LC.T(nameKey);
        }
    }
}
}
