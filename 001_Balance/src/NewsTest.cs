/*
 * Builds a one-entry news list by hand and passes it to the first NewsWindow found in the scene,
 * to exercise that window.
 */
using System.Collections.Generic;
using NetworkProtocol.News;
using UnityEngine;

public class NewsTest : MonoBehaviour
{
	private void Start()
	{
		News news = new News();
		news.Entries = new List<NewsEntry>();
		NewsEntry newsEntry = new NewsEntry();
		newsEntry.Caption = "First news!";
		newsEntry.DateDescription = "10.05.2015";
		newsEntry.Action = "http://news.example/";
		news.Entries.Add(newsEntry);
		Object.FindObjectOfType<NewsWindow>().Init(news);
	}
}
