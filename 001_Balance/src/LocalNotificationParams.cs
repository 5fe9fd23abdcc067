/*
 * Serializable data for one local notification: Android id, title, body, action, sound file and a
 * minute count hidden from the inspector.
 */
using System;
using UnityEngine;

[Serializable]
public class LocalNotificationParams
{
    public int androidId;
    public string Title;
    public string Body;
    public string Action;
    public string soundFile;

    [HideInInspector]
    public int totalMins;
}
