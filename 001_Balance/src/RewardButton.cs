/*
 * Animates a dropped reward as a state machine stepped in Update. After Prepare, the object falls
 * under gravity from its initial velocity until it is altitude units below its start, then waits
 * for a click. A click while falling stops it in place, and a later click starts the collection
 * move. Collection hides the image, reveals the item icon and lerps the object to a fixed corner.
 * Once the lerp passes 1 the object is deactivated.
 */
using UnityEngine;
using UnityEngine.UI;
using NetworkProtocol.Inventory;

public class RewardButton : MonoBehaviour
{
	/*
	 * Constants
	 */
	private const float g = -9.8f;
	private const float scaleSpeed = 0.0001f;
	private const float startingScale = 0.005f;
	private const float lerpSpeed = 1.0f;
	private const float altitude = 3f;

	enum States{ fall, felt, fallIconChanged, feltIconChanged, computePath, movingToCorner, dead };

	/*
	 * Scene objects
	 */
	[SerializeField]
	protected GameObject go;
	[SerializeField]
	protected Image image;
	[SerializeField]
	protected ItemIconCommon itemIcon;

	/*
	 * Private movement properties
	 */
	private Vector3 cornerPosition = new UnityEngine.Vector3(-10.5f, 6.5f, -10f);
	private Vector3 velocity = new UnityEngine.Vector3(-2f, 3f, 0f);
	private Vector3 delta = new UnityEngine.Vector3(-1f, 0f, 0f);
	private Vector3 startingPosition;
	private States state;
	private float floor;
	private float time;

	public void Prepare(ItemInstance item, int instanceCount)
	{
		// Prepare must run before Update, so the floor is set 3 units below the spawn height.
		floor = transform.position.y - altitude;
		itemIcon.itemInstance = item;

		itemIcon.SetActive(false);

		// Each further instance drifts more to the left, e.g. count 2 gives velocity (-4, 3, 0).
		velocity += delta * instanceCount;
	}

	private void UpdateFalling ()
	{
		// Adds gravity to vertical speed each frame. Translate then moves in the object's local
		// space.
		velocity.Set (velocity.x, velocity.y + g * Time.deltaTime, velocity.z);
		
		transform.Translate (velocity * Time.deltaTime);
	}
	
	void Update ()
	{
		switch (state) {
		
		case States.fall :
			UpdateFalling();
			if (transform.position.y <= floor) {
				state = States.felt;
			}
			break;
			
		case States.felt :
			break;
			
		case States.fallIconChanged :
			UpdateFalling();
			if (transform.position.y <= floor) { 
				state = States.feltIconChanged;	
			}
			break;
			
		case States.feltIconChanged :
			break;
			
		// A single-frame step that reveals the icon, makes the image fully transparent and records
		// where the move starts.
		case States.computePath :
			itemIcon.SetActive (true);
			image.color = new Color(0f, 0f, 0f, 0f);
			startingPosition = transform.position;
			state = States.movingToCorner;
			break;
			
		case States.movingToCorner : 
			MoveToCorner();
			break;
			
		case States.dead :
			go.SetActive(false);
			break;
		}
	}

	public void OnClick ()
	{
		switch (state) {
			
		case States.fall :
			// Clicking mid-fall skips the landing and freezes the object where it is.
			state = States.feltIconChanged;
			break;
		
		case States.felt :
			state = States.computePath;
			break;
		
		case States.fallIconChanged :
			state = States.computePath;
			break;
		
		case States.feltIconChanged :
			state = States.computePath;
			break;
			
		default :
			break;
			
		}
	}

	private void MoveToCorner ()
	{
		float lerpTime = time * lerpSpeed;

		transform.position = Vector3.Lerp (startingPosition, cornerPosition, lerpTime);
	
		// At lerpSpeed 1 this passes 1 after about a second. Lerp clamps its factor, so the last
		// frame stays at the corner.
		if (lerpTime > 1f)
			state = States.dead;

		time += Time.deltaTime;
	}

}
