// Stand-in for the device's local notifications service: it keeps the notifications scheduled by
// the game, readable through Scheduled, and logs each one; nothing is ever shown.
using System.Collections.Generic;
using UnityEngine;

public static class LocalNotifications
{
	public class Item
	{
		public int id;
		public string title;
		public string message;
		public int delayMinutes;
	}

	static readonly List<Item> items = new List<Item>();

	public static IReadOnlyList<Item> Scheduled { get { return items; } }

	/// <summary>
	/// Schedules a notification delayMinutes from now; one with the same id is replaced.
	/// </summary>
	public static void Schedule(int id, string title, string message, int delayMinutes)
	{
		items.RemoveAll(x => x.id == id);
		items.Add(new Item { id = id, title = title, message = message, delayMinutes = delayMinutes });
		Debug.Log("LocalNotifications: Schedule " + id + " in " + delayMinutes + " min: " + title + " - " + message);
	}

	public static void CancelAll()
	{
		Debug.Log("LocalNotifications: CancelAll (" + items.Count + ")");
		items.Clear();
	}
}
