/*
 * Plays runs through host script lines and checks the launch menu, the endless track's pooled
 * pieces, death with both ways to continue, and coin pickups. Results are read from pool counts,
 * clone heights, prefs, texts and the unlocked achievements.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class CarreraTests : Base
{
	static GestorLandia Gl { get { return Uno<GestorLandia>(); } }

	/// <summary>
	/// Takes the PoolManager.Fuera line that starts with the pool name and a colon, and parses its
	/// second space-separated field, so "Lava: 60" gives 60. A pool with no such line throws.
	/// </summary>
	static int Fuera(string pool) { return int.Parse(PoolManager.Fuera().First(l => l.StartsWith(pool + ":")).Split(' ')[1]); }

	/// <summary>
	/// Gives the heights of clones named pool plus "(Clone)" that are active themselves, or an
	/// empty array when there are none.
	/// </summary>
	static float[] Ys(string pool) { return Motor.Objetos.Where(g => g.name == pool + "(Clone)" && g.activeSelf).Select(g => g.transform.position.y).ToArray(); }

	static bool Logro(string id) { return GameManager.Instance.Desbloqueados.Contains(id); }

	/// <summary>
	/// Touches Jugador with Creeper, which is how these tests end a run.
	/// </summary>
	static void Morir() { Run("touch Jugador Creeper"); }

	[Fact]
	public void AbrirJuego()
	{
		// Sound=1 and Sombras=1 come back at launch as volume 0, shadow distance 0 and grey
		// toggles. The fade image is still shown after one frame and is gone after 110 more.
		Abrir("Perras=250", "Maricas=77", "Sound=1", "Sombras=1");
		Run("frames 1");
		Assert.True(Gl.CPlay.activeSelf && Gl.title.activeSelf && Gl.ImagenFade.activeSelf);
		Assert.Equal("250", Texto("sumoney"));
		Assert.Equal("TOP  77", Texto("BestText"));
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(0, QualitySettings.shadowDistance);
		Assert.Equal(Color.grey, Gl.sound.color);
		Assert.Equal(Color.grey, Gl.shadow.color);
		Run("frames 110");
		Assert.False(Gl.ImagenFade.activeSelf);
	}

	[Fact]
	public void PistaSinFin()
	{
		Abrir();
		Run("seen InstaNorm", "frames 60");
		// After 60 frames with InstaNorm seen, 60 Lava pieces are out. Coins and surprise cubes
		// sit only at heights 32.2 and 28.2.
		Assert.Equal(60, Fuera("Lava"));
		Assert.True(Fuera("ZonaPast") > 0 && Fuera("ZonaVaci") > 0);
		Assert.True(Gl.InstaNorm.transform.position.x >= 62);
		Assert.All(Ys("Moneda"), y => Assert.Equal(32.2f, y, 3));
		Assert.All(Ys("CuboSorpresa"), y => Assert.Equal(28.2f, y, 3));
		Assert.True(Ys("Moneda").Length + Ys("CuboSorpresa").Length > 0);
		Run("seen InstaDeco", "frames 10");
		float[] decos = new[] { "Deco1", "Deco2", "Deco3", "Deco4" }.SelectMany(Ys).ToArray();
		Assert.NotEmpty(decos);
		Assert.All(decos, y => Assert.Equal(26, y));
		Run("seen InstaTre", "frames 2");
		float[] xs = Motor.Objetos.Where(g => g.name == "Fondo(Clone)").Select(g => g.transform.position.x).OrderBy(x => x).ToArray();
		// Three Fondo clones, each 20 apart, starting from 0.92.
		Assert.Equal(new[] { 0.92f, 20.92f, 40.92f }, xs);
		Run("click GestorLandia goDaleNormal");
		// goDaleNormal takes every Lava piece back and returns InstaTre to its first x.
		Assert.Equal(0, Fuera("Lava"));
		Assert.False(Gl.InstaNorm.activeSelf);
		Assert.Equal(0.92f, Gl.InstaTre.transform.position.x, 3);
	}

	[Fact]
	public void MuerteEnCarrera()
	{
		// Starting with 150 coins and a best of 1, the first death after 60 frames of running
		// saves the distance (at least 2) as the new best, sets Recorrido to 1 and shows the
		// revive panel.
		Abrir("LvApto=15", "Maricas=1", "Perras=150");
		Run("frames 1", "click GestorLandia Empezamos", "dpad 1", "frames 60", "dpad 0");
		Morir();
		Assert.True(CtrlJuga.posold >= 2);
		Assert.Equal(CtrlJuga.posold, PlayerPrefs.GetInt("Maricas"));
		Assert.Equal(1, PlayerPrefs.GetInt("Recorrido"));
		Assert.True(Gl.Rvives.activeSelf && !LaVida.Vives);
		// The ad continue revives at once, and the controls come back only within the next 160
		// frames.
		Run("click GestorLandia CamiSet");
		Assert.Equal(1, Advertisement.Mostrados);
		Assert.True(!Gl.Rvives.activeSelf && LaVida.Vives && !Gl.Controles.activeSelf);
		Run("frames 160");
		Assert.True(Gl.Controles.activeSelf);
		Run("frames 1700");
		Morir();
		// At the second death the continue is spent, so only Restart is offered. Pressing the ad
		// and coin continues then shows no ad, keeps the 150 coins, ends the game and unlocks
		// YOUR_ACHIEVEMENT_ID_1.
		Assert.Equal("Restart", Texto("context"));
		Assert.False(Gl.bCamConti.activeSelf);
		Run("click GestorLandia CamiSet", "click GestorLandia ContiCoin");
		Assert.Equal(1, Advertisement.Mostrados);
		Assert.True(Gl.CGO.activeSelf && !Gl.Rvives.activeSelf);
		Assert.Equal(150, Monedero.m_cmonedas);
		Assert.True(Logro("YOUR_ACHIEVEMENT_ID_1"));
	}

	/// <summary>The coin continue needs more than Costo, which doubles and outlives the run.</summary>
	[Fact]
	public void ContinuarConMonedas()
	{
		// 300 coins pay the first continue, leaving 200, so it cost 100, and the price shown
		// becomes 200.
		Abrir("LvApto=15", "Perras=300");
		Run("frames 1", "click GestorLandia Empezamos", "frames 10");
		Morir();
		Run("click GestorLandia ContiCoin");
		Assert.Equal(200, Monedero.m_cmonedas);
		Assert.Equal("Continue for 200", Texto("context"));
		Assert.True(!Gl.Rvives.activeSelf && LaVida.Vives);
		Run("frames 130");
		Morir();
		// At the second death 200 coins are saved, but 200 does not exceed the price of 200, so
		// the coin continue ends the game.
		Assert.Equal(200, PlayerPrefs.GetInt("Perras"));
		Run("click GestorLandia ContiCoin");
		Assert.True(Gl.CGO.activeSelf);
		Run("click GestorLandia LevelMenu", "click GestorLandia goDaleNormal", "touch Jugador SavePoint", "click GestorLandia Empezamos");
		Morir();
		Assert.True(Gl.Rvives.activeSelf);
		// After a fresh run the price is still 200, so the same 200 coins fail again and none are
		// taken.
		Run("click GestorLandia ContiCoin");
		Assert.Equal(200, Monedero.m_cmonedas);
		Assert.True(Gl.CGO.activeSelf && !LaVida.Vives);
	}

	/// <summary>A skipped rewarded ad does not revive but spends the continue.</summary>
	[Fact]
	public void AnuncioSaltadoNoRevive()
	{
		Abrir("LvApto=15");
		Run("frames 1", "click GestorLandia Empezamos", "frames 10");
		Morir();
		// Skipped applies from here on. The ad plays but the player stays dead with no controls
		// after 200 frames, a second CamiSet shows no further ad (Mostrados stays 1), and the
		// continue button is hidden.
		Advertisement.Resultado = ShowResult.Skipped;
		Run("click GestorLandia CamiSet", "frames 200");
		Assert.True(Gl.Rvives.activeSelf && !LaVida.Vives && !Gl.Controles.activeSelf);
		Run("click GestorLandia CamiSet");
		Assert.Equal(1, Advertisement.Mostrados);
		Assert.False(Gl.bCamConti.activeSelf);
	}

	[Fact]
	public void Monedas()
	{
		Abrir("Perras=5", "Totalicas=48");
		Run("frames 1", "click GestorLandia goDaleCoin");
		Assert.False(Logro("ACHIEVEMENT_ID_COINS_50"));
		// After goDaleCoin, one Moneda clone touched by Player raises Perras from 5 to 7 and
		// Totalicas from 48 to 50, and leaves one chispas out. The 50-coin achievement is granted
		// only on the next launch, and the 500-coin one only once Totalicas is 500.
		PoolManager.Spawn("Moneda", new Vector3(3, 28, -46.5f), Quaternion.identity);
		Run("touch Moneda(Clone) Player", "frames 1");
		Assert.Equal(7, Monedero.m_cmonedas);
		Assert.Equal(7, PlayerPrefs.GetInt("Perras"));
		Assert.Equal(50, PlayerPrefs.GetInt("Totalicas"));
		Assert.Equal("7", Texto("micont2"));
		Assert.Empty(Ys("Moneda"));
		Assert.Equal(1, Fuera("chispas"));
		Abrir();
		Run("frames 1");
		Assert.True(Logro("ACHIEVEMENT_ID_COINS_50") && !Logro("ACHIEVEMENT_ID_COINS_500"));
		Abrir("Totalicas=500");
		Run("frames 1");
		Assert.True(Logro("ACHIEVEMENT_ID_COINS_500"));
	}
}
