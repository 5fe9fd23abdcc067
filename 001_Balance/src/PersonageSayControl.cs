/*
 * Shows a single speech bubble with its speaker. Init spawns the hero under personage, mirrors the
 * bubble for right-side speech while flipping the text back so it stays readable, sets the message
 * and moves root to speech.position. Start fades in and Hide fades out before destroying;
 * DOTween's SetUpdate(true) makes both fades ignore the time scale, and a zero duration skips the
 * fade.
 */
using Balance;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PersonageSayControl : MonoBehaviour
{
	[SerializeField] protected Transform root;
	[SerializeField] protected Transform personage;
	[SerializeField] protected Text text;
	[SerializeField] protected float appearTime = 0.1f;
	[SerializeField] protected float disappearTime = 0.1f;

	void Awake()
	{
	}

	public void Init(Speech speech)
	{
		var hero = Scene.Instantiate(speech.hero.hero.asset);
		hero.Activate(personage);

		if (!speech.leftSide)
		{
			root.InvertScaleX();
			text.transform.InvertScaleX();
		}

		text.text = speech.message;
		root.localPosition = new Vector3(speech.position.x, speech.position.y, root.localPosition.z);
	}

	void Start()
	{
		if (appearTime != 0)
		{
			var c = GetComponent<CanvasGroup>();
			c.alpha = 0;
			c.DOFade(1, appearTime).SetUpdate(true);
		}
	}

	public void Hide()
	{
		if (disappearTime != 0)
		{
			var c = GetComponent<CanvasGroup>();
			c.DOFade(0, disappearTime).SetUpdate(true);

			Destroy(gameObject, disappearTime);
		}
		else
		{
			Destroy(gameObject);
		}
	}
}
