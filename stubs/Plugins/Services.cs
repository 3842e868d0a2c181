// Stand-ins of the GameThrive push-notification service and the RenbeDor SDK: no server, so no
// notification ever arrives; GameThrive keeps what the game hands it, RenbeDorMain logs its Init.
using System.Collections.Generic;
using UnityEngine;

public class GameThrive
{
	public delegate void NotificationReceived(string message, Dictionary<string, object> additionalData, bool isActive);

	public static string appId;
	public static string googleProjectNumber;
	public static NotificationReceived notificationDelegate;

	public static void Init(string appId, string googleProjectNumber, NotificationReceived inNotificationDelegate)
	{
		GameThrive.appId = appId;
		GameThrive.googleProjectNumber = googleProjectNumber;
		notificationDelegate = inNotificationDelegate;
	}
}

public class RenbeDorMain
{
	static RenbeDorMain instance;

	public static RenbeDorMain Instance { get { return instance ?? (instance = new RenbeDorMain()); } }

	public void Init()
	{
		Debug.Log("RenbeDorMain initialised");
	}
}
