/*
 * Checks the mission flow started by Misiones: refusal below level 10, a counted mission and a
 * timed one through to the reward under fixed seeds, the hard run from level 15, and the ad shown
 * before a mission under each ad result.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MisionTests : Base
{
	[Fact]
	public void MisionNegadaBajoDiez()
	{
		// Level 9 is refused: the notice with its text shows instead of the machine, and it hides
		// between 175 and 185 frames later.
		Abrir("LvApto=9");
		Run("frames 1", "click GestorLandia Misiones");
		Assert.True(Obj("ImagNoPlay").activeSelf);
		Assert.Equal("Required Level :\n10 first.", Texto("aviso"));
		Assert.False(Obj("MaquinaMision").activeSelf);
		Run("frames 175");
		Assert.True(Obj("ImagNoPlay").activeSelf);
		Run("frames 10");
		Assert.False(Obj("ImagNoPlay").activeSelf);
	}

	[Fact]
	public void MisionHastaElRegalo()
	{
		Abrir("LvApto=10");
		Run("frames 1");
		// Seed 0 before Misiones picks mission type 6 with a goal of 20.
		Random.InitState(0);
		Run("click GestorLandia Misiones", "frames 1");
		Assert.True(Slotx2.hagoQuest);
		Assert.Equal(6, Slotx2.TipoMision);
		Assert.Equal("0 / 20", Texto("texQ"));
		Run("click GestorLandia EmpezamosMision");
		Assert.True(Obj("CHud").activeSelf && Obj("Controles").activeSelf && Obj("Coco").activeSelf);
		// While running right, the reward text appears between 540 and 600 frames.
		Run("dpad 1", "frames 540");
		Assert.False(Obj("TextRward").activeSelf);
		Run("frames 60");
		Assert.True(Obj("TextRward").activeSelf && Obj("SpriteRegalo").activeInHierarchy);
		GestorLandia viejo = Uno<GestorLandia>();
		// With seed 18, the two DaleRegal clicks leave Perras at 100, and within 181 frames the
		// scene is rebuilt with a new GestorLandia.
		Random.InitState(18);
		Run("click GestorQuest DaleRegal", "click GestorQuest DaleRegal");
		Assert.Equal(100, PlayerPrefs.GetInt("Perras"));
		Run("frames 181");
		Assert.NotSame(viejo, Uno<GestorLandia>());
	}

	[Fact]
	public void DificilYGrabarDesdeQuince()
	{
		Abrir("LvApto=15");
		Run("frames 1", "click GestorLandia Empezamos");
		Assert.True(Obj("CHud").activeSelf && Obj("Coco").activeSelf && GestorLandia.Jugando);
		// Grabala from level 15 enables the toRecord button.
		Run("click GestorLandia Grabala");
		Assert.True(Obj("toRecord").GetComponent<Button>().enabled);
	}

	[Fact]
	public void MisionDeTiempoDaPersonaje()
	{
		Abrir("LvApto=10");
		Run("frames 1");
		// With seed 15 the counter stands at 10 of 20 after 600 frames. The reward shows between
		// 1190 and 1210 frames after EmpezamosMision.
		Random.InitState(15);
		Run("click GestorLandia Misiones", "frames 1", "click GestorLandia EmpezamosMision", "frames 600");
		Assert.Equal("10 / 20", Texto("texQ"));
		Run("frames 590");
		Assert.False(Obj("TextRward").activeSelf);
		Run("frames 20");
		Assert.True(Obj("TextRward").activeSelf);
		// Reseeding with 15 makes the gift the Sponge character, saved both as the skin and as
		// owned.
		Random.InitState(15);
		Run("click GestorQuest DaleRegal");
		Assert.Equal("Sponge", PlayerPrefs.GetString("MiPiel"));
		Assert.Equal(1, PlayerPrefs.GetInt("Sponge"));
	}

	[Fact]
	public void MisionTrasAnuncio()
	{
		Abrir("LvApto=10");
		Run("frames 1");
		// With contadorAds at 1, Misiones shows an ad first. When the ad is skipped, the counter
		// goes to 15 and no mission opens.
		GestorLandia.contadorAds = 1;
		Advertisement.Resultado = ShowResult.Skipped;
		Run("click GestorLandia Misiones");
		Assert.Equal(1, Advertisement.Mostrados);
		Assert.Equal(15, GestorLandia.contadorAds);
		Assert.False(Obj("CMision").activeSelf);
		GestorLandia.contadorAds = 1;
		// A failed ad shows AvisadorQuest, gone within 185 frames, and opens no mission. A
		// finished ad opens CMision.
		Advertisement.Resultado = ShowResult.Failed;
		Run("click GestorLandia Misiones");
		Assert.True(Obj("AvisadorQuest").activeSelf);
		Assert.False(Obj("CMision").activeSelf);
		Run("frames 185");
		Assert.False(Obj("AvisadorQuest").activeSelf);
		GestorLandia.contadorAds = 1;
		Advertisement.Resultado = ShowResult.Finished;
		Run("click GestorLandia Misiones");
		Assert.True(Obj("CMision").activeSelf);
	}
}
