/*
 * Persistent singleton that wires up OneSignal push notifications. On first Awake it reads saved
 * coins, score, skin, purchases and unlocked level from PlayerPrefs and sends them as user tags.
 * Start applies the saved on/off state and tints the sunoti icon, SwiNoti toggles that state, and
 * PostNotification schedules a delayed push to this device. Later copies destroy themselves in
 * Awake, so setup and tags run once per app run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using OneSignalPush.MiniJSON;

public class SendEvents : MonoBehaviour
{
    private string monedas ;
    private string puntosactu;
    private string pilahora;
    private string comprados;
    private static String extraMessage;
    private bool notifica;
	public Image sunoti;
	private string lvapto;
    private static SendEvents instance = null;
    /// <summary>
    /// Null until the first instance reaches Awake, then keeps pointing to that instance across
    /// scene loads.
    /// </summary>
    public static SendEvents Instance { get { return instance; } }

    void Awake()
    {
        // Any second instance removes its own GameObject, so only the first one survives.
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
        }
        else {
            instance = this;
            DontDestroyOnLoad(gameObject);
            // PlayerPrefs.GetInt returns 0 for a missing key, so on a fresh install the numeric
            // tags are sent as "0".
            monedas = PlayerPrefs.GetInt("Perras").ToString();
            puntosactu = PlayerPrefs.GetInt("Maricas").ToString();
            pilahora = PlayerPrefs.GetString("MiPiel");
            comprados = PlayerPrefs.GetInt("Comprados").ToString();
			lvapto= PlayerPrefs.GetInt("LvApto").ToString();
            OneSignal.Init("YOUR_ONESIGNAL_APP_ID", "YOUR_GOOGLE_PROJECT_NUMBER", HandleNotification);
            OneSignal.SendTag("DineroActual", monedas);
			OneSignal.SendTag("LvUnlock", lvapto);
            OneSignal.SendTag("MiPiel", pilahora);
            OneSignal.SendTag("Puntuacion", puntosactu);
            OneSignal.SendTag("AnunxCoin", comprados);
        }
    }

    public void PostNotification(int seconds)
    {

        // OneSignal calls back with this device's ids. A notification is built only when a push
        // token exists, and userId is its only recipient.
        OneSignal.GetIdsAvailable((string userId, string pushToken) =>
        {
            if (pushToken != null)
            {
                var notification = new Dictionary<string, object>();
                notification["contents"] = new Dictionary<string, string>() { { "en", "Hey! Come and take your gift!" } };
                notification["include_player_ids"] = new List<string>() { userId };
                // The send time is now plus seconds in UTC, formatted with the "U" pattern and
                // invariant culture so the text does not depend on the device locale.
                notification["send_after"] = System.DateTime.Now.ToUniversalTime().AddSeconds(seconds).ToString("U", System.Globalization.CultureInfo.InvariantCulture);
                // extraMessage is a shared status text that each later callback overwrites with
                // the outcome.
                extraMessage = "Posting test notification now.";

                OneSignal.PostNotification(notification, (responseSuccess) =>
                {
                    extraMessage = "Notification posted successful! Delayed by about " + seconds + " seconds to give you time to press the home button to see a notification vs an in-app alert.\n" + Json.Serialize(responseSuccess);

                }, (responseFailure) =>
                {
                    extraMessage = "Notification failed to post:\n" + Json.Serialize(responseFailure);

                });
            }
            else
                extraMessage = "ERROR: Device is not registered.";

        });
        
    }
	/// <summary>
	/// In the Notis flag, 0 means subscribed and 1 means unsubscribed, the same as in Start. Each
	/// call flips it: with Notis 1 the user is subscribed again, Notis becomes 0 and the icon turns
	/// white.
	/// </summary>
	public void SwiNoti(){
		int	estadonoti = PlayerPrefs.GetInt("Notis");
		if (estadonoti == 1) {
			OneSignal.SetSubscription (true);
			PlayerPrefs.SetInt ("Notis", 0);
			sunoti.color = Color.white;

		} else {
			OneSignal.SetSubscription (false);
			sunoti.color = Color.grey;
			PlayerPrefs.SetInt ("Notis", 1);
		}
			
	}
    void Start()
    {

		int	estadonoti = PlayerPrefs.GetInt("Notis");
		// A missing Notis key reads as 0, so notifications are on by default and push registration
		// is requested.
		if (estadonoti==0) {
			OneSignal.SetSubscription(true);
			OneSignal.RegisterForPushNotifications ();
			sunoti.color= Color.white;
		}else{
			OneSignal.SetSubscription(false);
			sunoti.color= Color.grey;
		}


        monedas = PlayerPrefs.GetInt("Perras").ToString();
        puntosactu = PlayerPrefs.GetInt("Maricas").ToString();
        pilahora = PlayerPrefs.GetString("MiPiel");
        // Here comprados comes from GestorLandia.comproAds rather than from PlayerPrefs as in
        // Awake.
        comprados = GestorLandia.comproAds.ToString();
    }



    // Called when your app is in focus and a notification is received.
    // The name of the method can be anything as long as the signature matches.
    static void HandleNotification(string message, Dictionary<string, object> additionalData, bool isActive)
    {
        // Only logs the message; additionalData and isActive are not read.
        print("GameControllerExample:HandleNotification");
        print(message);
    }
}
