/*
 * Collects its child cells on wake and pulses one of them: all cells are reset to unit scale, then
 * the chosen cell tweens larger.
 */
using UnityEngine;
using NetworkProtocol;
using NetworkProtocol.Cards;
using DG.Tweening;

public class AttackBar : MonoBehaviour
{
	private AttackBarCell[] cells;


	void Awake()
	{
		cells = gameObject.GetComponentsInChildren<AttackBarCell>();
	}


	public void InitView(CardInstance card)
	{

	}

	public float HighlightCell(int cellId)
	{
		foreach (AttackBarCell cell in cells)
		{
			cell.transform.localScale = new Vector3(1f, 1f, 1f);
		}

		Vector3 scaleVector = new Vector3(1f, 1f, 1f);
		float time = 0.5f;

		// SetRelative adds (1,1,1) to the reset scale, so the cell grows to 2 over 0.5 s. The
		// duration is returned so a caller can wait for it. cellId must index cells.
		cells[cellId].gameObject.transform.DOScale(scaleVector, time).SetRelative();
		return time;
	}
}
