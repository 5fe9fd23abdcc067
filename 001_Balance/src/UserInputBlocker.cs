using UnityEngine;

/// <summary>
/// Represents the blocked state by moving this object along z: -45 when blocked, -100 when not.
/// Awake registers the newest instance as Instance and starts unblocked.
/// </summary>
public class UserInputBlocker : MonoBehaviour
{
	public static UserInputBlocker Instance;

	private bool _blocked;
	public bool blocked
	{
		get{ return this._blocked;}
		set
		{
			this._blocked = value;
			EnableCollider(this._blocked);	
		}
	}

	void Awake()
	{
		Instance = this;
		this.blocked = false;
	}

	private void EnableCollider(bool val)
	{
		this.transform.position = new Vector3(0f,0f,(val ? -45 : -100));
	}
}
