/*
 * Applies the saved character skin. It reads the skin key from PlayerPrefs "MiPiel", storing a
 * default key first when none exists. A switch then maps the key to a material from listMat and to
 * one CtrlJuga.Asigna call. That call sets the shot prefab, the jump count and the animator
 * controller index. The lookup runs in both Awake and Start, so CtrlJuga has its settings before
 * its own Start picks the animator controller. A key that matches no case leaves the material and
 * CtrlJuga's defaults unchanged.
 */
using UnityEngine;
using System.Collections.Generic;
public class GestorPiel : MonoBehaviour {

	/// <summary>
	/// Indexed by the switch from 0 to 56 in case order, so it needs at least 57 materials.
	/// </summary>
	public Material[] listMat;
	private SkinnedMeshRenderer miskin;
	private string TipoPiel;
	public GameObject PielChild;
	/// <summary>
	/// Taken from the same GameObject in Awake; Start reuses it without fetching it again.
	/// </summary>
	private CtrlJuga miCtrl;

	void Awake () {
		
		miCtrl = GetComponent<CtrlJuga>();
		miskin = PielChild.GetComponent<SkinnedMeshRenderer>();
		TipoPiel = PlayerPrefs.GetString("MiPiel");
		// GetString returns an empty string for a missing key. The first run therefore stores the
		// default key and reads it back.
		if (TipoPiel == string.Empty)
		{
			PlayerPrefs.SetString("MiPiel", "Perry");	
			TipoPiel = PlayerPrefs.GetString("MiPiel");
		}

		CambiaPieles(TipoPiel);
		
		
	}

	void Start () {
		// Repeats the Awake lookup and applies the skin a second time with the same result, unless
		// the saved key changed in between.
		miskin = PielChild.GetComponent<SkinnedMeshRenderer>();
		TipoPiel = PlayerPrefs.GetString("MiPiel");
		if (TipoPiel == string.Empty)
		{
			PlayerPrefs.SetString("MiPiel", "Perry");
			TipoPiel = PlayerPrefs.GetString("MiPiel");
		}
		CambiaPieles(TipoPiel);

	}

	/// <summary>
	/// Matching is exact and case-sensitive, so any other spelling falls through with no change.
	/// Each case passes Asigna a Resources/Disparos prefab name, a jump count of 1 or 2, and an
	/// index of 0 to 2 into CtrlJuga.mamyanim.
	/// </summary>
	public void CambiaPieles(string Piel) {
		switch (Piel) {
			case("Perry"):
				miskin.material = listMat[0];
				// The default key gives one jump and controller 0.
				miCtrl.Asigna("Bola", 1, 0);
			
			break;
			case("Luis"):
				miskin.material = listMat[1];
				// Same shot as the default, but with a double jump.
				miCtrl.Asigna("Bola", 2, 0);
			break;
			case("Zombie"):
				miskin.material = listMat[2];
				// One jump with animator controller 2.
				miCtrl.Asigna("Bola", 1, 2);
			break;
			case("Vaca"):
				miskin.material = listMat[3];
				miCtrl.Asigna("Bola", 2, 0);
			break;
			case("Terminador"):
				miskin.material = listMat[4];
				miCtrl.Asigna("Bola", 1, 0);
			break;
			case("RoboLoL"):
				miskin.material = listMat[5];
				miCtrl.Asigna("Bola", 1, 1);
			break;
			case("PokeTrainer"):
				miskin.material = listMat[6];
				// Selects a distinct shot prefab; the name must exist under Resources/Disparos.
				miCtrl.Asigna("PokeBola", 1, 0);
			break;
			case("Picatxu"):
				miskin.material = listMat[7];
				miCtrl.Asigna("Thunder",1,0);
			break;
			case("Sqyrim"):
				miskin.material = listMat[8];
				// Double jump plus controller 2 and an arrow shot prefab.
				miCtrl.Asigna("Flechas",2,2);
			break;
			case("Soldier"):
				miskin.material = listMat[9];
				miCtrl.Asigna("Bola",1,0);
			break;
			case("Sponge"):
				miskin.material = listMat[10];
				miCtrl.Asigna("Bola",1,0);
			break;
			case("Tor"):
				miskin.material = listMat[11];
				miCtrl.Asigna("Thor",1,0);
			break;
			case("Marcos"):
				miskin.material = listMat[12];
				miCtrl.Asigna("Bola",2,0);
			break;
			case("Batmen"):
				miskin.material = listMat[13];
				miCtrl.Asigna("BatShoot",2,2);
			break;
			case("Donatello"):
				miskin.material = listMat[14];
				// Three consecutive cases share identical shot, jump and animator settings and
				// differ only in material.
				miCtrl.Asigna("Estrella",2,2);
			break;
			case("Leonardo"):
				miskin.material = listMat[15];
				miCtrl.Asigna("Estrella",2,2);
			break;
			case("Rafael"):
				miskin.material = listMat[16];
				miCtrl.Asigna("Estrella",2,2);
			break;
			case("Troll"):
				miskin.material = listMat[17];
				miCtrl.Asigna("Bola",2,2);
			break;
			case("Trunqs"):
				miskin.material = listMat[18];
				miCtrl.Asigna("Kame",1,2);
			break;
			case("Vegita"):
				miskin.material = listMat[19];
				miCtrl.Asigna("Kame",2,0);
			break;
			case("Goqu"):
				miskin.material = listMat[20];
				miCtrl.Asigna("Kame",2,0);
			break;
			case("Benten"):
				miskin.material = listMat[21];
				miCtrl.Asigna("Bola",1,1);
			break;
			case("Lobito"):
				miskin.material = listMat[22];
				miCtrl.Asigna("Garras",1,0);
			break;
			case("Fantasma"):
				miskin.material = listMat[23];
				miCtrl.Asigna("Bola",2,2);
			break;
			case("Hulki"):
				miskin.material = listMat[24];
				// Material index 24, one jump and controller 1.
				miCtrl.Asigna("Hulk",1,1);
			break;
			case("IronBoy"):
				miskin.material = listMat[25];
				miCtrl.Asigna("IronBoy",2,0);
			break;
			case("Capitan"):
				miskin.material = listMat[26];
				miCtrl.Asigna("Escudo",1,1);
			break;
			case("Spidey"):
				miskin.material = listMat[27];
				miCtrl.Asigna("Bola",2,1);
			break;
			case("Narutto"):
				miskin.material = listMat[28];
				miCtrl.Asigna("Estrella",2,2);
			break;
			case("Jinxi"):
				miskin.material = listMat[29];
				miCtrl.Asigna("Estrella",1,0);
			break;
			case("Asesinillo"):
				miskin.material = listMat[30];
				miCtrl.Asigna("Flechas",2,1);
			break;
			case("GhostyColdy"):
				miskin.material = listMat[31];
				miCtrl.Asigna("Bola",1,0);
			break;
			case("Timy"):
				miskin.material = listMat[32];
				miCtrl.Asigna("Bola",1,0);
			break;
			case("Hichigo"):
				miskin.material = listMat[33];
				miCtrl.Asigna("Thunder",2,2);
			break;
			case("Lolailol"):
				miskin.material = listMat[34];
				miCtrl.Asigna("Estrella",1,2);
			break;
			case("Magnetico"):
				miskin.material = listMat[35];
				miCtrl.Asigna("Bola",1,0);
			break;
			case("MechaFrizer"):
				miskin.material = listMat[36];
				miCtrl.Asigna("Kame",1,0);
			break;
			case("Teby"):
				miskin.material = listMat[37];
				miCtrl.Asigna("Bola",1,1);
			break;
			case("Maria"):
				miskin.material = listMat[38];
				// Several later skins reuse the default shot with one jump and controller 0.
				miCtrl.Asigna("Bola",1,0);
			break;
			case("Lulu"):
				miskin.material = listMat[39];
				miCtrl.Asigna("Flechas",1,1);
			break;
			case("Megan"):
				miskin.material = listMat[40];
				miCtrl.Asigna("Bola",1,0);
			break;
			case("AlanGramt"):
				miskin.material = listMat[41];
				miCtrl.Asigna("Flechas",1,2);
			break;
			case("OwenGradi"):
				miskin.material = listMat[42];
				miCtrl.Asigna("Flechas",2,1);
			break;
			case("Spinosaurios"):
				miskin.material = listMat[43];
				miCtrl.Asigna("Bola",1,0);
			break;
			case("DinoGirl"):
				miskin.material = listMat[44];
				miCtrl.Asigna("Bola",2,1);
			break;
			case("Heisenberg"):
				miskin.material = listMat[45];
				miCtrl.Asigna("Bola",1,0);
			break;
			case("HeroBrineJurassic"):
				miskin.material = listMat[46];
				miCtrl.Asigna("Flechas",1,2);
			break;
			case("Herobrine"):
				miskin.material = listMat[47];
				miCtrl.Asigna("Bola",2,1);
			break;
			case("LittleMak"):
				miskin.material = listMat[48];
				miCtrl.Asigna("Bola",2,1);
			break;
			case("DeadPool"):
				miskin.material = listMat[49];
				miCtrl.Asigna("Bola",2,1);
			break;
			case("Flash"):
				miskin.material = listMat[50];
				// Shares the IronBoy shot with two other skins, each with different jumps or
				// controller.
				miCtrl.Asigna("IronBoy",1,1);
			break;
			case("Joker"):
				miskin.material = listMat[51];
				miCtrl.Asigna("Bola",2,2);
			break;
			case("Lex"):
				miskin.material = listMat[52];
				miCtrl.Asigna("Bola",1,1);
			break;
			case("LinternaGreen"):
				miskin.material = listMat[53];
				miCtrl.Asigna("Bola",2,2);
			break;
			case("MujerMaravilla"):
				miskin.material = listMat[54];
				miCtrl.Asigna("Bola",2,1);
			break;
			case("NightWing"):
				miskin.material = listMat[55];
				miCtrl.Asigna("BatShoot",1,2);
			break;
			case("SuperBoy"):
				// Last case: material index 56 sets the minimum length of listMat.
				miskin.material = listMat[56];
				miCtrl.Asigna("IronBoy",1,1);
			break;
		
		}
	}


}
