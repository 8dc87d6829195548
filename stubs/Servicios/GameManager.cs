// Stand-in for the Play Games sign-in wrapper (GameManager): a local player signs in at once; unlocked achievements are kept.
using System.Collections.Generic;
using UnityEngine;

public class GameManager
{
	static GameManager instancia;

	public HashSet<string> Desbloqueados = new HashSet<string>();

	public static GameManager Instance
	{
		get
		{
			if (instancia == null)
			{
				instancia = new GameManager();
			}
			return instancia;
		}
	}

	public static void Reiniciar()
	{
		instancia = null;
	}

	public bool Authenticated { get; private set; }

	public bool Authenticating
	{
		get { return false; }
	}

	public void Authenticate()
	{
		Authenticated = true;
		Debug.Log("Play Games: local player signed in");
	}

	public void SignOut()
	{
		Authenticated = false;
		Debug.Log("Play Games: signed out");
	}

	public void UnlockAchievement(string id)
	{
		Desbloqueados.Add(id);
		Debug.Log("Play Games: achievement unlocked " + id);
	}

	public void ShowAchievementsUI()
	{
		Debug.Log("Play Games: achievements shown");
	}

	public void ShowLeaderboardUI()
	{
		Debug.Log("Play Games: leaderboards shown");
	}
}
