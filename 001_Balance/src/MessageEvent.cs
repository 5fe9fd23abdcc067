/*
 * Battle event carrying a text message and a Unity log type.
 */
using UnityEngine;

public class MessageEvent : BattleEvent<MessageEvent>
{
	public string message;
	public LogType type;
}
