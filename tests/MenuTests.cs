/*
 * Drives the menus through script lines and checks skins and the selection screen, saved settings
 * and language, sign-in state, OneSignal tags and notifications, the rating, cross-promotion and
 * share offers, and the scenes requested from the versus screen. Many steps rebuild the scene with
 * Escena.Iniciar to see what survives a launch.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Base
{
	static bool On(string n) { return Obj(n).activeSelf; }

	/// <summary>
	/// Material of the first SkinnedMeshRenderer found under the named object, the object itself
	/// included.
	/// </summary>
	static Material Mat(string n) { return Obj(n).GetComponentInChildren<SkinnedMeshRenderer>().sharedMaterial; }

	[Fact]
	public void PielesYSeleccion()
	{
		// With only Luis owned, the default skin is Perry on Piel0. On the selection screen a skin
		// not owned is grey and an owned one is white.
		Abrir("Luis=1");
		Run("frames 1");
		Assert.Equal("Perry", PlayerPrefs.GetString("MiPiel"));
		Assert.Equal("Piel0", Mat("Piel").name);
		Run("click GestorLandia PlaSelec", "frames 1");
		Assert.True(On("MasterSelec") && On("CuboPlayer") && !On("LaCamara"));
		Assert.Equal(Color.grey, Mat("Vaca").color);
		Assert.Equal(Color.white, Mat("Luis").color);
		Run("click GestorLandia aEscena");
		Assert.True(On("CPlay") && On("LaCamara") && !On("MasterSelec"));
		// Choosing Sqyrim with Mongoladas 5 and relaunching gives Piel8 and the Pesado controller,
		// and the shoot button puts out a Flechas clone.
		PlayerPrefs.SetString("MiPiel", "Sqyrim");
		PlayerPrefs.SetInt("Mongoladas", 5);
		Escena.Iniciar();
		Run("frames 1", "press shootButton", "frames 1");
		Assert.Equal("Piel8", Mat("Piel").name);
		Assert.Equal("Pesado", Uno<Animator>().runtimeAnimatorController.name);
		Assert.Contains(Motor.Objetos, g => g.name == "Flechas(Clone)" && g.activeSelf);
	}

	[Fact]
	public void AjustesSeGuardanYVuelven()
	{
		Abrir();
		// The fade image is shown 150 frames after Pause and gone 110 frames after Play. aEscena
		// leaves its alpha at 1.
		Run("click GestorLandia Pause", "frames 150");
		Assert.True(On("ImagenFade"));
		Run("click GestorLandia Play", "frames 110");
		Assert.False(On("ImagenFade"));
		Run("click GestorLandia aEscena", "frames 1");
		Assert.Equal(1, Obj("ImagenFade").GetComponent<UnityEngine.UI.Image>().color.a);
		Run("click GestorLandia ajustes", "click GestorLandia ToGleSound", "click GestorLandia ToGleShadow");
		Assert.True(On("CSettings") && !On("CPlay"));
		// Turning sound and shadows off saves 1 for each and sets the volume to 0.
		Assert.Equal((0, 1, 1), (AudioListener.volume, PlayerPrefs.GetInt("Sound"), PlayerPrefs.GetInt("Sombras")));
		// Volume 1 and shadow distance 40 are set by hand before the relaunch. The saved prefs
		// must bring both back to 0, and toggling back must restore exactly 1 and 40 and save 0.
		AudioListener.volume = 1;
		QualitySettings.shadowDistance = 40;
		Escena.Iniciar();
		Assert.Equal((0f, 0f), (AudioListener.volume, QualitySettings.shadowDistance));
		Run("click GestorLandia ToGleSound", "click GestorLandia ToGleShadow");
		Assert.Equal((1f, 40f, 0, 0), (AudioListener.volume, QualitySettings.shadowDistance, PlayerPrefs.GetInt("Sound"), PlayerPrefs.GetInt("Sombras")));
		Run("frames 1");
		// Each CmbLg click moves one step, German first. Click i shows nombres[i] and code (i + 1)
		// % 8, so the eighth click lands on English with code 0, and FAIL reads in English again.
		string[] nombres = { "German", "Español", "French", "Korean", "Portugues/Brazil", "Russian", "Chinesse", "English" };
		for (int i = 0; i < 8; i++)
		{
			Run("click CtrlSett CmbLg");
			Assert.Equal(nombres[i], Texto("Langu"));
			Assert.Equal((LanguageCode)((i + 1) % 8), Language.CurrentLanguage());
			if (i == 0) Assert.Equal("Level gescheitert", Language.Get("FAIL"));
		}
		Assert.Equal("Level failed", Language.Get("FAIL"));
		// Two more clicks reach Español, which is saved as ES and still shown after the relaunch.
		Run("click CtrlSett CmbLg", "click CtrlSett CmbLg");
		Escena.Iniciar();
		Assert.Equal(("Español", "ES"), (Texto("Langu"), PlayerPrefs.GetString("idioma")));
		// SwiNoti toggles the subscription, saving Notis as 1 when off and 0 when on.
		Run("click SendEvents SwiNoti");
		Assert.False(OneSignal.Suscrito);
		Assert.Equal(1, PlayerPrefs.GetInt("Notis"));
		Run("click SendEvents SwiNoti");
		Assert.True(OneSignal.Suscrito);
		Assert.Equal(0, PlayerPrefs.GetInt("Notis"));
		Run("click GestorLandia ShowCrediW");
		Assert.True(On("ShoCredi"));
		Run("click GestorLandia ShowCrediW");
		Assert.False(On("ShoCredi"));
	}

	/// <summary>
	/// Signed in means Authenticated, the Sign Out label, and both the achievement and high score
	/// buttons shown. Signed out means the opposite for all three.
	/// </summary>
	static void Sesion(bool dentro)
	{
		Assert.Equal(dentro, GameManager.Instance.Authenticated);
		Assert.Equal(dentro ? "Sign Out" : "Sign in", Texto("signinText"));
		Assert.Equal(dentro, On("achievementButton") && On("highScoreButton"));
	}

	[Fact]
	public void SesionYConectado()
	{
		// Launch signs in and posts Recorrido 40 and totallv 6 to the two leaderboards.
		Abrir("Recorrido=40", "totallv=6");
		Run("frames 1");
		Sesion(true);
		Assert.Equal(40, Social.Puntuaciones["YOUR_LEADERBOARD_ID_DISTANCE"]);
		Assert.Equal(6, Social.Puntuaciones["YOUR_LEADERBOARD_ID_LEVELS"]);
		Assert.Equal(0, PlayerPrefs.GetInt("Conectado"));
		Assert.StartsWith("You are signed in", Texto("msg"));
		// Signing out saves Conectado as 1, which keeps the next launch signed out even after
		// GameManager is reset. Signing in again sets it back to 0.
		Run("click GestorJuego OnSignIn", "frames 1");
		Sesion(false);
		Assert.Equal(1, PlayerPrefs.GetInt("Conectado"));
		GameManager.Reiniciar();
		Escena.Iniciar();
		Run("frames 1");
		Sesion(false);
		Run("click GestorJuego OnSignIn", "frames 1");
		Sesion(true);
		Assert.Equal(0, PlayerPrefs.GetInt("Conectado"));
		// Signing out and then opening achievements or high scores ends signed in, with Conectado
		// back at 0.
		Run("click GestorJuego OnSignIn", "click GestorJuego OnAchievements", "frames 1");
		Sesion(true);
		Assert.Equal(0, PlayerPrefs.GetInt("Conectado"));
		Run("click GestorJuego OnSignIn", "click GestorJuego OnHighScores", "frames 1");
		Sesion(true);
		Assert.Equal(0, PlayerPrefs.GetInt("Conectado"));
	}

	[Fact]
	public void EtiquetasYAvisos()
	{
		Abrir("Perras=300", "LvApto=12", "MiPiel=Luis", "Maricas=77", "Comprados=3");
		Run("frames 1");
		// Launch sends these five tags, taken from the prefs.
		Assert.Equal(new Dictionary<string, string> { ["DineroActual"] = "300", ["LvUnlock"] = "12", ["MiPiel"] = "Luis", ["Puntuacion"] = "77", ["AnunxCoin"] = "3" }, OneSignal.Tags);
		var cultura = System.Globalization.CultureInfo.CurrentCulture;
		// Running PostNotification under German culture checks that send_after is written so the
		// invariant culture parses it, and that it falls within 61 seconds of now for a delay of
		// 60.
		System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
		Run("click SendEvents PostNotification 60");
		System.Globalization.CultureInfo.CurrentCulture = cultura;
		Assert.Equal(new List<string> { OneSignal.IdJugador }, Assert.Single(OneSignal.Enviadas)["include_player_ids"]);
		Assert.InRange(System.DateTime.Parse((string)OneSignal.Enviadas[0]["send_after"], System.Globalization.CultureInfo.InvariantCulture), System.DateTime.UtcNow, System.DateTime.UtcNow.AddSeconds(61));
		// Perras changed before RestartThis still reads 300 in the tags, and only one SendEvents
		// object exists afterwards.
		PlayerPrefs.SetInt("Perras", 5);
		Run("click GestorPvP RestartThis", "frames 2");
		Assert.Equal("300", OneSignal.Tags["DineroActual"]);
		Assert.Single(Motor.Objetos, g => g.name == "SendEvents");
		// Notis 1 turns notifications off, so the second PostNotification sends nothing and the
		// list still holds one.
		PlayerPrefs.SetInt("Notis", 1);
		Escena.Iniciar();
		Run("frames 1", "click SendEvents PostNotification 60");
		Assert.Single(OneSignal.Enviadas);
	}

	[Fact]
	public void OfertaCompartirYValorar()
	{
		Abrir("Perras=100");
		// CRates shows only on the 29th launch.
		for (int i = 1; i <= 29; i++)
		{
			if (i > 1) Escena.Iniciar();
			Run("frames 1");
			Assert.Equal(i == 29, On("CRates"));
		}
		// Without the package installed, ShowShoty opens the offer and pays nothing.
		Run("click GestorLandia ShowShoty");
		Assert.True(On("backShoot") && On("bShooy"));
		Assert.Equal(100, Monedero.m_cmonedas);
		AndroidJavaObject.PaquetesInstalados.Add("com.ZenlaVan.ShootyHeroes");
		// With the package installed, the next two clicks add 2500 in all (100 to 2600), and
		// Shoots is 1.
		Run("click GestorLandia ShowShoty", "click GestorLandia ShowShoty");
		Assert.Equal((2600, 2600, 1), (Monedero.m_cmonedas, PlayerPrefs.GetInt("Perras"), PlayerPrefs.GetInt("Shoots")));
		Escena.Iniciar();
		// After the relaunch the bShooy button stays hidden.
		Assert.False(On("bShooy"));
		Run("frames 1");
		// GotoShoty pays 200 only the first time (2600 to 2800) but opens the store link on both
		// clicks.
		for (int i = 0; i < 2; i++)
		{
			Application.UltimaURL = null;
			Run("click GestorLandia GotoShoty");
			Assert.Equal(2800, Monedero.m_cmonedas);
			Assert.Equal(1, PlayerPrefs.GetInt("Shoteado"));
			Assert.EndsWith("id=com.ZenlaVan.ShootyHeroes", Application.UltimaURL);
		}
		// Share counts one more share and one more texture read.
		int veces = GestorLandia.shareveces, leidas = Texture2D.Leidas;
		Run("click GestorLandia Share", "frames 1");
		Assert.Equal((veces + 1, leidas + 1), (GestorLandia.shareveces, Texture2D.Leidas));
	}

	[Fact]
	public void PantallaVersus()
	{
		Abrir();
		List<string> pedidas = new List<string>();
		// Wraps Motor.ConstruirEscena to record each scene name requested while still building it.
		System.Action<string> construir = Motor.ConstruirEscena;
		Motor.ConstruirEscena = n => { pedidas.Add(n); construir(n); };
		Run("frames 150");
		// The timer reads 2 after 150 frames.
		Assert.Equal("2", Texto("timer"));
		Run("click GestorPvP ShowMenu");
		Assert.True(On("cPausa"));
		GestorPvP antes = Uno<GestorPvP>();
		Run("click GestorPvP RestartThis", "frames 1");
		GestorPvP luego = Uno<GestorPvP>();
		Run("click GestorPvP aMenu", "frames 1");
		Assert.NotSame(antes, luego);
		Assert.NotSame(luego, Uno<GestorPvP>());
		// RestartThis rebuilds PlayFast and aMenu requests Loader, each leaving a new GestorPvP.
		Assert.Equal(new[] { "PlayFast", "Loader" }, pedidas);
	}
}
