using UnityEngine;

/// <summary>
/// Counts overlapping requests so the effect stays on until every true is matched by a false.
/// </summary>
public class CatBowLightEffect : MonoBehaviour 
{
	[SerializeField] protected GameObject effect;//gameObject which should be activated when trigger = true
	public ZeroCounterTrigger trigger;
	
	void Awake()
	{
		trigger = new ZeroCounterTrigger(activate => effect.SetActive(activate));
	}

	public void SetActiveEffect(bool value)
	{
		if(value)
		{
			trigger++;
		}
		else
		{
			trigger--;
		}
	}
}
