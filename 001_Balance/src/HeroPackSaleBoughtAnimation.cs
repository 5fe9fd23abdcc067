/*
 * Relays the steps of a bought animation as events: each collected item reports an increasing
 * index, and level-up restores input and removes the object. Input stays blocked from Start until
 * LevelUp.
 */
using UnityEngine;

public class HeroPackSaleBoughtAnimation : MonoBehaviour {

	private int index;

	public event System.Action<int> onItemChanged;
	public event System.Action onLevelUp;

	void Start(){
		UIDisableInput.Instance.DisableInput();
	}

	/// <summary>
	/// The index advances only when onItemChanged has a subscriber.
	/// </summary>
	public void CollectItem () {
		if (onItemChanged != null) {
			onItemChanged(index);
			index ++;
		}
	}

	public void LevelUp(){
		if (onLevelUp != null) {
			onLevelUp();
		}
		UIDisableInput.Instance.EnableInput();
		Destroy(gameObject, 0.1f);
	}
}
