/*
 * Plays levels through the level menu and checks layout, jumping, shooting, the goal, death,
 * continuing and distance steps. Jugar walks the menu into a level, and Xs reads back piece
 * positions so layouts can be compared by x alone. The game and the tests share PlayerPrefs keys
 * such as LevelGo, LvApto and Perras, plus the static counter Advertisement.Mostrados. Each test
 * therefore starts with Abrir to seed them.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class NivelTests : Base
{
	/// <summary>
	/// The twenty frames after InstaLv is seen give the level time to place its pieces before
	/// callers read them.
	/// </summary>
	static void Jugar(string n) { Run("frames 1", "click GestorLandia LevelMenu", "click Nivel" + n + " Elegir", "click GestorLandia goDaleNormal", "seen InstaLv", "frames 20"); }

	/// <summary>
	/// Sorting makes the result independent of spawn order. Only active clones count, so pooled
	/// objects that were handed back are left out.
	/// </summary>
	static float[] Xs(string p) { return Motor.Objetos.Where(g => g.name == p + "(Clone)" && g.activeSelf).Select(g => g.transform.position.x).OrderBy(x => x).ToArray(); }

	[Fact]
	public void ElegirNivel()
	{
		Abrir();
		Run("frames 1", "click GestorLandia LevelMenu", "click Nivel1 Elegir", "click Nivel2 Elegir");
		// Nivel2 is clicked without LvApto seeded, and every saved value still belongs to level 1,
		// so that click must change nothing.
		Assert.Equal(new[] { "1", "10", "1", "20 coins" }, new[] { "LevelGo", "DistaGo", "EnemiGo", "RewarGo" }.Select(k => PlayerPrefs.GetString(k)));
		Assert.Equal(new[] { "Level :1", "Distance :10", "Enemies :1", "Reward :20 coins" }, new[] { "Lv", "Dista", "Enemie", "Rewar" }.Select(Texto));
	}

	[Fact]
	public void JugarNivel()
	{
		Abrir("Mongoladas=3");
		Jugar("1");
		Assert.Equal(new[] { 2f, 3, 5 }, Xs("ZonaPast"));
		Assert.Equal(new[] { 4f }, Xs("ZonaCany"));
		Assert.Equal(new[] { 4f }, Xs("Raptor"));
		Assert.Equal(new[] { 9.5f }, Xs("META"));
		Assert.Equal(7, Xs("Lava").Length);
		Assert.Equal(new Vector3(2, 27.2f, -46.5f), Obj("InstaLv").transform.position);
		Assert.Equal(65, Uno<CameraSmoothFollow>().cuanto);
		Assert.True(Obj("Lluvia").activeSelf && Obj("Bosque").activeSelf && !Obj("Sol").activeSelf && !Obj("Noche").activeSelf);
		GameObject j = Obj("Jugador");
		Run("dpad 1", "frames 60", "dpad 0");
		Assert.True(j.transform.position.x > 1.9f);
		// The distance label is the player's x rounded up, so an x of 2.3 shows "3".
		Assert.Equal(Mathf.CeilToInt(j.transform.position.x).ToString(), Texto("Lolas"));
		Rigidbody b = j.GetComponent<Rigidbody>();
		// A ground jump sets vertical velocity to 2. The same press two units up does nothing, and
		// after dropping back and one frame the player can jump again.
		Run("press jumpButton", "frames 1");
		Assert.Equal(2, b.velocity.y);
		j.transform.position += Vector3.up * 2;
		b.velocity = Vector3.zero;
		Run("press jumpButton", "frames 1");
		Assert.Equal(0, b.velocity.y);
		j.transform.position -= Vector3.up * 2;
		Run("frames 1", "press jumpButton", "frames 1");
		Assert.Equal(2, b.velocity.y);
		Run("press shootButton", "frames 2");
		Assert.Equal("2", Texto("show2"));
		Assert.Contains("Bola: 1", PoolManager.Fuera());
		// Raising LvApto to 11 is what lets the menu open level 12.
		PlayerPrefs.SetInt("LvApto", 11);
		Jugar("12");
		Assert.Equal(new[] { 4f }, Xs("ZonaVaci"));
		Assert.Equal(new[] { 14.5f }, Xs("META"));
	}

	[Fact]
	public void MetaPremiaYSigue()
	{
		Abrir("LvApto=2");
		Jugar("1");
		Run("touch Jugador Meta");
		// Level 1 pays 20 coins. LvApto stays 2 because it was already past level 1.
		Assert.Equal(20, PlayerPrefs.GetInt("Perras"));
		Assert.True(Obj("ClvEnd").activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("LvApto"));
		// 4000 frames exceeds the level time limit found in MuereOSeAcaba, so CDeadLv staying off
		// shows that reaching the goal ends the countdown.
		Run("frames 4000");
		Assert.False(Obj("CDeadLv").activeSelf);
		Run("click GestorLandia GodaleNext", "seen InstaLv", "frames 20");
		Assert.Equal("2", PlayerPrefs.GetString("LevelGo"));
		Assert.False(Obj("ClvEnd").activeSelf);
		Assert.Contains("SavePoint: 1", PoolManager.Fuera());
		Run("click GestorLandia GodaleNext", "seen InstaLv", "frames 20", "touch Jugador Meta");
		// Clearing level 2 when LvApto is 2 raises LvApto to 3 and adds one to Marcos.
		Assert.Equal(1, PlayerPrefs.GetInt("Marcos"));
		Assert.Equal(3, PlayerPrefs.GetInt("LvApto"));
		// Twelve more Next clicks must show no ad and the following click exactly one, which pins
		// where the ad falls.
		for (int i = 3; i <= 14; i++) Run("click GestorLandia GodaleNext");
		Assert.Equal(0, Advertisement.Mostrados);
		Run("click GestorLandia GodaleNext");
		Assert.Equal(1, Advertisement.Mostrados);
	}

	[Fact]
	public void MuereOSeAcaba()
	{
		Abrir("Mongoladas=3");
		Jugar("1");
		// With a purse of 9, dying must save 9 to Perras and pay no reward. Mongoladas drops from
		// 3 to 2 because of the shot.
		Monedero.m_cmonedas = 9;
		Run("press shootButton", "frames 1", "touch Jugador Muerte");
		Assert.True(Obj("CDeadLv").activeSelf);
		Assert.Equal(Language.Get("FAIL"), Texto("failed"));
		Assert.Equal(2, PlayerPrefs.GetInt("Mongoladas"));
		Assert.Equal(9, PlayerPrefs.GetInt("Perras"));
		Run("click GestorLandia goDaleNormal", "touch Jugador Creeper");
		Assert.True(Obj("CDeadLv").activeSelf);
		// The level is still running at 3880 frames but has timed out by 3920. The failure label
		// then reads TIMEOUT instead of FAIL.
		Run("click GestorLandia goDaleNormal", "seen InstaLv", "frames 3880");
		Assert.False(Obj("CDeadLv").activeSelf);
		Run("frames 40");
		Assert.True(Obj("CDeadLv").activeSelf);
		Assert.Equal(Language.Get("TIMEOUT"), Texto("failed"));
	}

	[Fact]
	public void ContinuaEnSavePoint()
	{
		Abrir();
		Jugar("1");
		Transform j = Obj("Jugador").transform;
		Run("dpad 1", "frames 60", "touch Jugador SavePoint");
		// x is where the player stood at the save point. Continuing must return the player to
		// within 0.02 of it even after 30 more frames of walking.
		float x = j.position.x;
		Run("frames 30", "dpad 0", "touch Jugador Muerte");
		// The ad continue, Contiad, is offered only on the first death. siConti still goes back to
		// the save point.
		Assert.True(Obj("Contiad").activeSelf);
		Run("click GestorLandia ContiLv", "frames 200");
		Assert.Equal(1, Advertisement.Mostrados);
		Assert.False(Obj("CDeadLv").activeSelf);
		Assert.InRange(j.position.x, x - 0.02f, x + 0.02f);
		Run("dpad 1", "frames 30", "dpad 0", "touch Jugador Creeper");
		Assert.True(Obj("CDeadLv").activeSelf);
		Assert.False(Obj("Contiad").activeSelf);
		Run("click GestorLandia siConti", "frames 200");
		Assert.InRange(j.position.x, x - 0.02f, x + 0.02f);
		Run("touch Jugador Muerte");
		Assert.True(Obj("CDeadLv").activeSelf);
		Assert.False(Obj("Contiad").activeSelf);
		// A normal restart drops the save point, so a later ad continue lands back at x = 0.
		Run("click GestorLandia goDaleNormal", "dpad 1", "frames 30", "dpad 0", "touch Jugador Muerte", "click GestorLandia ContiLv", "frames 200");
		Assert.InRange(j.position.x, -0.02f, 0.02f);
	}

	[Fact]
	public void GuionDeNivel()
	{
		// The script mixes CRLF, blank, whitespace-only and indented comment lines with dur, an
		// unknown salta, two spawn lines and two colon lines. Expected results: the camera value
		// becomes 7, "Invalid instruction" is printed, ZonaPast appears at x = 2, and ZonaCany
		// appears at x = 5 only two frames later.
		Resources.Registrar("Niveles/Level99", new TextAsset("# prueba\r\n\n   \n:5\ndur 7\n  # otro\nsalta 2\nspawn ZonaPast 3\n :1\nspawn ZonaCany 0\n"));
		Abrir();
		PlayerPrefs.SetString("LevelGo", "99");
		// Console is restored before any assert runs, so a failing check cannot leave the output
		// redirected.
		TextWriter o = Console.Out;
		StringWriter w = new StringWriter();
		Console.SetOut(w);
		Run("frames 1", "click GestorLandia goDaleNormal", "seen InstaLv", "frames 4");
		Console.SetOut(o);
		Assert.Contains("Invalid instruction", w.ToString());
		Assert.Equal(7, Uno<CameraSmoothFollow>().cuanto);
		Assert.Equal(new[] { 2f }, Xs("ZonaPast"));
		Assert.Empty(Xs("ZonaCany"));
		Run("frames 2");
		Assert.Equal(new[] { 5f }, Xs("ZonaCany"));
	}

	[Fact]
	public void QueGueiPorDistancia()
	{
		Abrir();
		Transform j = Obj("Jugador").transform;
		// Each pair is a player x and the QueGuei expected one frame later. The step edges sit
		// between 14 and 15 and between 199 and 200, and 90 through 199 all give 6.
		foreach (var (x, g) in new[] { (14, 1), (15, 2), (55, 4), (90, 6), (175, 6), (199, 6), (200, 10) })
		{
			j.position = new Vector3(x, 27.78f, -46.5f);
			Run("frames 1");
			Assert.Equal(g, CtrlJuga.QueGuei);
		}
	}
}
