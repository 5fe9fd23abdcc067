/*
 * Presents a newly obtained hero card: it opens the hero altar window and waits for it to close,
 * does the same with the receipt window when the card was not converted, then destroys itself and
 * calls the optional callback.
 */
using System.Collections;
using Balance;
using UnityEngine;

public class NewPersAnimation : MonoBehaviour
{
	[SerializeField] protected PersAltarWindow persAltarPrefab;
	[SerializeField] protected PersReceiptAltarWindow persReceiptAltarPrefab;

	public void Init(Card card, bool converted, System.Action onPresented = null)
	{
		StartCoroutine(PresentNewHero(card, converted, onPresented));
	}

	IEnumerator PresentNewHero(Card card, bool converted, System.Action onPresented)
	{
		var persAltarWindow = Scene.Instantiate(persAltarPrefab);
		persAltarWindow.Init(card, converted);

		yield return StartCoroutine(ShowWindow(persAltarWindow));

		if (!converted)
		{
			var persReceiptAltarWindow = Scene.Instantiate(persReceiptAltarPrefab);
			persReceiptAltarWindow.Init(card);

			yield return StartCoroutine(ShowWindow(persReceiptAltarWindow));
		}

		// Destroy takes effect at the end of the frame, so the callback below still runs.
		Destroy(gameObject);

		if (onPresented != null)
			onPresented();
	}

	IEnumerator ShowWindow(ControlModal windowInst)
	{
		bool closed = false;
		// Polls each frame until the window's onClose event sets the flag.
		windowInst.onClose += () => closed = true;

		while (!closed)
		{
			yield return null;
		}
	}
}
