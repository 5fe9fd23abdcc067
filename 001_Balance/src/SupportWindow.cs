/*
 * Support window: on Start it deserializes the localized window_support_faqs XML, a faqs root
 * holding items/item entries with question and answer, and adds one activated FAQItemPlate per
 * entry beside the prefab. The ask button calls the configured MailTo.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

public class SupportWindow : ControlModal
{
	[XmlRoot("item")]
	public class FAQItem
	{
		[XmlElement("question")]
		public string Question;

		[XmlElement("answer")]
		public string Answer;
	}

	[XmlRoot("faqs")]
	public class FAQs
	{
		[XmlArray("items"), XmlArrayItem("item")]
		public List<FAQItem> FAQItems;
	}

	[SerializeField]
	protected FAQItemPlate faqPlatePrefab;

	protected void Start()
	{
		var serializer = new XmlSerializer(typeof(FAQs));
		var stream = new StringReader(LC.T("window_support_faqs"));
		var faqs = serializer.Deserialize(stream) as FAQs;
		foreach (var FAQField in faqs.FAQItems)
		{
			var faqInstance = Scene.Instantiate<FAQItemPlate>(faqPlatePrefab);
			// False keeps the prefab's local layout; each instance joins the prefab's own parent.
			faqInstance.transform.SetParent(faqPlatePrefab.transform.parent, false);
			faqInstance.Question = FAQField.Question;
			faqInstance.Answer = FAQField.Answer;
			faqInstance.gameObject.SetActive(true);
		}
	}

	public void OnAskDevelopers()
	{
		B.gameSettings.mail.MailTo();
	}
}
