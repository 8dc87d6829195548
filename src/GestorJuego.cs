/*
 * Drives the sign-in menu. The PlayerPrefs key "Conectado" decides whether to sign in
 * automatically at start. Once signed in, the saved best distance and level total are reported to
 * leaderboards. Button states and the message are refreshed every frame from GameManager's
 * authentication flags, and OnSignIn, OnAchievements and OnHighScores each play Beep before
 * acting.
 */
using UnityEngine;
using System;
using UnityEngine.Analytics;
using UnityEngine.UI;

public class GestorJuego : MonoBehaviour
{

	public AudioClip UiBeepFx;  // Sonido UI.

	
	public GameObject playButton;   // Boton de Play.
	public GameObject signinButton; // Boton de Log.
	public Text msg;   // Texto de informacion hacia el jugador.
	public GameObject achievementButton;    // Boton de logros.
	public GameObject highScoreButton;  // Boton del marcador.




	private bool connected;
	
	
	/// <summary>
	/// 0 means sign in automatically at start and 1 means the player opted out; it is read in Awake
	/// and written back to "Conectado" whenever it changes.
	/// </summary>
	private int userCancelled;   // Variable de decision logeado o no 
	
	private int key;
	private int _total;

	private static bool sAutoAuthenticate = true;

	/// <summary>
	/// Held XORed with a key that each write renews, so neither field holds the plain score; for
	/// example, value 100 with key 7 stores 99, and 99 ^ 7 gives 100 back.
	/// </summary>
	public int BestTop

	{
		get
		{
			return _total ^ key; }

		set
		{ 
			key = UnityEngine.Random.Range(0, int.MaxValue); _total = (value ^ key); 
		}


	}
	
	
	void Awake ()
	{

		userCancelled = PlayerPrefs.GetInt("Conectado");
		
		
	}

	void Start ()
		
	{
		BestTop = PlayerPrefs.GetInt("Recorrido");
		
		if (userCancelled == 0)
		
		{
			GameManager.Instance.Authenticate();
		}
		
		// A sign-in still running stores nothing, so the next launch tries again.
		if (GameManager.Instance.Authenticated) { 
			
			msg.text = "LogOut";
	
			int totalNiveles = PlayerPrefs.GetInt("totallv");
			
		
			
		        // The empty callbacks ignore whether each report succeeded.
		        Social.ReportScore(BestTop, "YOUR_LEADERBOARD_ID_DISTANCE", (bool success) => { });
		        Social.ReportScore(totalNiveles, "YOUR_LEADERBOARD_ID_LEVELS", (bool success) => { });
		    
			
		} else if (!GameManager.Instance.Authenticating) {
			// Opting out here keeps later launches from signing in automatically until the player
			// signs in by hand.
			userCancelled = 1;
			PlayerPrefs.SetInt("Conectado", 1);
			
			msg.text = "LogIn";
		}
	}
	
	
	void Update ()
	{
		if(Application.platform == RuntimePlatform.WindowsPlayer)
		{
			if(Input.GetKeyUp(KeyCode.Escape))
			{
				Application.Quit();
				return ;
				
				
			}
		}
		
		
		bool authenticating = GameManager.Instance.Authenticating;
		bool authenticated = GameManager.Instance.Authenticated;
		Button button = signinButton.GetComponent<Button>();


		// msg is rewritten every frame, so the texts set in Start or OnSignIn show only until the
		// next Update.
		if (authenticating)
		{
			msg.text = "Signing in and loading your progress...";
			button.interactable = false;
		}
		else if (authenticated)
		{
			msg.text = "You are signed in with your Google account.\n" +
				"Your progress will be saved to the cloud automatically!";
			button.interactable = true;
			signinButton.GetComponentInChildren<Text>().text = "Sign Out";

			
		}
		else
		{
			msg.text = "Sign in to unlock achievements, post scores\n" +
				"and save your progress to the cloud!";
			button.interactable = true;
			signinButton.GetComponentInChildren<Text>().text = "Sign in";
			
		}
		
		
		achievementButton.SetActive(authenticated);
		highScoreButton.SetActive(authenticated);
		
		
	}
	// Funcion cuando se presiona Login
	public void OnSignIn ()
	{
		if (GameManager.Instance.Authenticating)
		{
			// Wait until current authentication request finishes.
			return;
		}
		
		
		Beep();
		if (GameManager.Instance.Authenticated)
		{
			GameManager.Instance.SignOut();
			msg.text = "LogOut";
			userCancelled = 1;
			
			PlayerPrefs.SetInt("Conectado", 1);
		}
		else
		{
			GameManager.Instance.Authenticate();
			msg.text = "Connecting";
			userCancelled = 0;
			PlayerPrefs.SetInt("Conectado", 0);
			
		}
		
	}
	

	public void OnAchievements ()
	{

		Beep();

		GameManager.Instance.ShowAchievementsUI();
		// Opening achievements, like opening leaderboards, clears the opt-out, so later launches
		// sign in automatically again.
		userCancelled = 0;
		PlayerPrefs.SetInt("Conectado", 0);
		
		if (!GameManager.Instance.Authenticated)
		{
			GameManager.Instance.Authenticate();
			
			
		}
		
	}
	

	public void OnHighScores ()
	{
		
		Beep();
		
		GameManager.Instance.ShowLeaderboardUI();
		
		
		if (!GameManager.Instance.Authenticated)
		{
			GameManager.Instance.Authenticate();
		}
		
		
		userCancelled = 0;
		PlayerPrefs.SetInt("Conectado", 0);
		
		
		
	}


	private void Beep ()
	{
		// Encargado de reproducir el efecto de sonido.
		AudioSource.PlayClipAtPoint(UiBeepFx, Vector3.zero);
	}
}
