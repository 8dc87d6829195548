// Stand-in for the OneSignal push service: keeps tags, subscription and posted notifications; MiniJSON hands on to System.Text.Json.
using System.Collections.Generic;
using UnityEngine;

public static class OneSignal
{
	public delegate void NotificationReceived(string message, Dictionary<string, object> additionalData, bool isActive);
	public delegate void IdsAvailable(string playerID, string pushToken);
	public delegate void OnPostNotificationSuccess(Dictionary<string, object> response);
	public delegate void OnPostNotificationFailure(Dictionary<string, object> response);

	public const string IdJugador = "local-player";
	public const string TokenPush = "local-push-token";

	public static Dictionary<string, string> Tags = new Dictionary<string, string>();
	public static bool Suscrito = true;
	public static bool Registrado;
	public static List<Dictionary<string, object>> Enviadas = new List<Dictionary<string, object>>();

	public static void Reiniciar()
	{
		Tags.Clear();
		Suscrito = true;
		Registrado = false;
		Enviadas.Clear();
	}

	/// <summary>
	/// Only logs the app id, unlike the OneSignal SDK, which sets itself up; the handler is never
	/// called.
	/// </summary>
	public static void Init(string appId, string googleProjectNumber, NotificationReceived handler)
	{
		Debug.Log("OneSignal: init " + appId);
	}

	public static void SendTag(string key, string value)
	{
		Tags[key] = value;
		Debug.Log("OneSignal: tag " + key + " = " + value);
	}

	public static void SetSubscription(bool enable)
	{
		Suscrito = enable;
		Debug.Log("OneSignal: subscription " + (enable ? "on" : "off"));
	}

	public static void RegisterForPushNotifications()
	{
		Registrado = true;
		Debug.Log("OneSignal: registered for push notifications");
	}

	public static void GetIdsAvailable(IdsAvailable callback)
	{
		callback(IdJugador, Registrado && Suscrito ? TokenPush : null);
	}

	/// <summary>
	/// Nothing is sent, unlike OneSignal, which posts to its service; onSuccess is called at once
	/// and onFailure never.
	/// </summary>
	public static void PostNotification(Dictionary<string, object> data, OnPostNotificationSuccess onSuccess, OnPostNotificationFailure onFailure)
	{
		Enviadas.Add(data);
		string id = "notification-" + Enviadas.Count;
		Debug.Log("OneSignal: notification posted " + id);
		if (onSuccess != null)
		{
			onSuccess(new Dictionary<string, object> { { "id", id }, { "recipients", 1 } });
		}
	}
}

namespace OneSignalPush.MiniJSON
{
	public static class Json
	{
		public static string Serialize(object obj)
		{
			return System.Text.Json.JsonSerializer.Serialize(obj);
		}
	}
}
