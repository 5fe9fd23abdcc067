using UnityEngine;

/// <summary>
/// The animation part every BattleHeroEffect prefab carries (BattleHeroEffect requires it).
/// </summary>
public class BattleHeroEffectAnimation : MonoBehaviour
{
}
