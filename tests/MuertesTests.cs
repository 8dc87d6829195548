/*
 * Exercises kill counting through the static counters on ContadorDead. Each test opens a scene
 * with seeded PlayerPrefs through Abrir and drives it with Run script commands. Targets are hit
 * with Anfitrion.Tocar and a tag, and the test then checks whether the target deactivated. The
 * assertions expect the counters to read zero after Abrir.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MuertesTests : Base
{
	/// <summary>
	/// Callers read activeSelf right after this returns, so the break must happen inside Tocar and
	/// not on a later frame.
	/// </summary>
	static GameObject Romper(string prefab, string tag)
	{
		GameObject g = PoolManager.Spawn(prefab, new Vector3(5, 27.8f, -46.5f)).gameObject;
		Anfitrion.Tocar(g, tag);
		return g;
	}

	[Fact]
	public void MatarCuentaYCumpleMision()
	{
		Abrir("LvApto=10");
		Run("frames 1");
		// Seeding before the mission clicks keeps any Random choice repeatable, and the checks
		// below expect a goal of four raptor kills.
		Random.InitState(43);
		Run("click GestorLandia Misiones", "frames 1", "click GestorLandia EmpezamosMision");
		Assert.Equal("0 / 4", Texto("texQ"));
		for (int i = 1; i <= 4; i++)
		{
			Assert.False(Romper("Raptor", "Disparo").activeSelf);
			Run("frames 2");
			Assert.Equal(i, ContadorDead.cuantosRapto);
			// The reward text turns on only when the fourth kill meets the goal: it is false for i
			// = 1 to 3 and true at 4.
			Assert.Equal(i == 4, Obj("TextRward").activeSelf);
		}
		Assert.Equal(4, PlayerPrefs.GetInt("Raptors"));
	}

	[Fact]
	public void CadaRompibleCuentaLoSuyo()
	{
		Abrir("LvApto=14");
		Run("frames 1", "click GestorLandia LevelMenu", "click Nivel15 Elegir", "click GestorLandia goDaleNormal", "seen InstaLv", "frames 30");
		// Each tuple is a prefab, a hit tag and whether the hit should break the object: Creeper
		// ignores Player and CuboSorpresa ignores Disparo.
		foreach (var (prefab, tag, rompe) in new[] { ("Creeper", "Player", false), ("CuboSorpresa", "Disparo", false), ("Raptor", "Disparo", true), ("Creeper", "Disparo", true), ("Zombie", "Disparo", true), ("CuboSorpresa", "Player", true) })
		{
			GameObject g = Motor.Objetos.First(o => o.name == prefab + "(Clone)" && o.activeSelf);
			Anfitrion.Tocar(g, tag);
			Assert.Equal(!rompe, g.activeSelf);
		}
		// The CuboSorpresa break must move no counter, so each of the three stays at one.
		Assert.Equal(new[] { 1, 1, 1 }, new[] { ContadorDead.cuantosRapto, ContadorDead.cuantosCreeps, ContadorDead.cuantosLolos });
	}

	[Fact]
	public void LogrosA5A50A500()
	{
		string[] tipos = { "RAPTORS", "CREEPERS", "ZOMBIES" }, pjs = { "OwenGradi", "Herobrine", "MechaFrizer" }, claves = { "Raptors", "Creepers", "Zombies" };
		// The first three rows rotate 5, 50 and 500 so every kind meets every threshold. The last
		// row sits one below each, so nothing unlocks.
		int[][] casos = { new[] { 5, 50, 500 }, new[] { 50, 500, 5 }, new[] { 500, 5, 50 }, new[] { 4, 49, 499 } };
		Abrir();
		foreach (int[] n in casos)
		{
			PlayerPrefs.DeleteAll();
			// Prefs and unlocks are wiped for each row, so an earlier row's unlocks cannot satisfy
			// this row's checks.
			GameManager.Reiniciar();
			ContadorDead.cuantosRapto = n[0];
			ContadorDead.cuantosCreeps = n[1];
			ContadorDead.cuantosLolos = n[2];
			ContadorDead.Achieves();
			for (int k = 0; k < 3; k++)
			{
				foreach (int m in new[] { 5, 50, 500 })
					Assert.Equal(n[k] >= m, GameManager.Instance.Desbloqueados.Contains("ACHIEVEMENT_ID_" + tipos[k] + "_" + m));
				Assert.Equal(n[k] >= 500 ? 1 : 0, PlayerPrefs.GetInt(pjs[k]));
				Assert.Equal(n[k], PlayerPrefs.GetInt(claves[k]));
			}
		}
	}
}
