/*
 * Runs a single timed or counted quest and its prize. Activar sets the quest type and target.
 * Update shows progress, and once the target is met during play, RegaloDone stops the game and
 * shows the gift. A click then calls DaleRegal, which grants either 100 coins or a random skin,
 * saves it in PlayerPrefs and reloads the "PlayFast" scene three seconds later. Counted quests
 * read the static CuantosQuestDone, which other code raises; the clock quest counts seconds
 * itself.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class QuestEvents : MonoBehaviour {

	const string EVENT_ID = "EVENT_ID_PLACEHOLDER";
	const string QUEST_ID = "QUEST_ID_PLACEHOLDER";

	public GameObject texQ;
	Text miResto;
	public GameObject Imgae;
	Image LaQuesImg;

	public static int CuantosQuestDone;
	public GameObject LosCanvas;
	public GameObject ParticulasEnd;
	public GameObject SpriteRegalo;
	public GameObject Muneco;
	public GameObject Coco;
	public GameObject CoinGratis;
	public GameObject TextRward;
	public GameObject Controles;

	public Sprite Cubo;
	public Sprite Monedas;
	public Sprite Runer;
	public Sprite Clock;
	public Sprite Zombie;
	public Sprite Creep;
	public Sprite Raptor;


	public float Temporizador;
	public int TiposMisi;

	float CuanToTemp;
	bool empieza;
	bool QuestGanada;

	LaVida suvida;

	public Material[] PRegalo;

	bool entregado; //Para que no te pulsen dos veces sin querer

	SkinnedMeshRenderer ElMesh;

	void Awake ()
	{
		SpriteRegalo.GetComponent<MeshRenderer>().enabled = true;
		Muneco.SetActive (false);
		CoinGratis.SetActive (false);
		ElMesh = Muneco.GetComponentInChildren<SkinnedMeshRenderer> ();
		TextRward.SetActive (false);
		QuestGanada = false;
		Temporizador = 0;
		CuanToTemp = 0;
		// Awake zeroes the shared counter, so each time this component wakes, quest progress
		// restarts from zero.
		CuantosQuestDone = 0;
		miResto = texQ.GetComponent<Text> ();
		LaQuesImg = Imgae.GetComponent<Image> ();
	}

	// Use this for initialization
	void Start () {
		entregado = false;
		LaQuesImg.sprite = Runer;
	}

	/// <summary>
	/// Called from outside to start a quest: mision picks the icon and the rule, tiempo picks the
	/// target.
	/// </summary>
	public void Activar (int mision, int tiempo){
		TiposMisi = mision;

		// Values of tiempo outside 1 to 8 leave Temporizador as it was, which is 0 after Awake.
		switch (tiempo) {
		case 1:
			Temporizador = 120;
			break;
		case 2:
			Temporizador = 20;
			break;
		case 3:
			Temporizador = 80;
			break;
		case 4:
			Temporizador = 40;
			break;
		case 5:
			Temporizador = 60;
			break;
		case 6:
			Temporizador = 100;
			break;
		case 7:
			Temporizador = 20;
			break;
		case 8:
			Temporizador = 50;
			break;
		}		

		// Types 2, 3, 4, 7 and 8 scale the target to a tenth: tiempo 1 gives 120 and then 12,
		// shown as "0 / 12" when nothing is done yet. Type 5 starts its clock from the current
		// count, and types 1 and 6 keep the full value.
		switch (mision) {
		case 1:
			LaQuesImg.sprite = Runer;
			miResto.text = CuantosQuestDone+" / "+Temporizador;
			break;
		case 2:
			LaQuesImg.sprite = Raptor;
			Temporizador = Temporizador * 0.1f;
			miResto.text = CuantosQuestDone+" / "+Temporizador;
			break;
		case 3:
			LaQuesImg.sprite = Creep;
			Temporizador = Temporizador * 0.1f;
			miResto.text = CuantosQuestDone+" / "+Temporizador;
			break;
		case 4:
			LaQuesImg.sprite = Zombie;
			Temporizador = Temporizador * 0.1f;
			miResto.text = CuantosQuestDone+" / "+Temporizador;
			break;
		case 5:
			LaQuesImg.sprite = Clock;
			CuanToTemp = CuantosQuestDone;
			miResto.text = CuantosQuestDone+" / "+Temporizador;
			break;
		case 6:
			LaQuesImg.sprite = Runer;
			miResto.text = CuantosQuestDone+" / "+Temporizador;
			break;
		case 7:
			LaQuesImg.sprite = Monedas;
			Temporizador = Temporizador * 0.1f;
			miResto.text = CuantosQuestDone+" / "+Temporizador;
			break;
		case 8:
			LaQuesImg.sprite = Cubo;
			Temporizador = Temporizador * 0.1f;
			miResto.text = CuantosQuestDone+" / "+Temporizador;
			break;
		}


	}

	public void DaleRegal(){ //Solo me puedes llamar al recibir click
		if (entregado == false) {
			entregado = true; //No llama dos veces
			
			TextRward.SetActive (false);
			Instantiate (ParticulasEnd);
			SpriteRegalo.SetActive (false);
			SpriteRegalo.GetComponent<MeshRenderer>().enabled = false;
			// Random.Range(0,10) yields 0 to 9, so 3 to 9 (seven chances in ten) give a skin and 0
			// to 2 give coins.
			int Quieroregalo = UnityEngine.Random.Range (0, 10);
			if (Quieroregalo > 2) {
				RegaloPlayer ();
			} else {
				RegaloMoney ();
			}
		}
	}
	void RegaloMoney()
	{
		SpriteRegalo.SetActive (false);
		TextRward.SetActive (false);
		CoinGratis.SetActive (true);
		// The new balance is saved under "Perras", the key Monedero reads in Start and OnEnable.
		Monedero.m_cmonedas = Monedero.m_cmonedas + 100;
		PlayerPrefs.SetInt ("Perras",Monedero.m_cmonedas);
		StartCoroutine(Restrt(3));
	}

	void RegaloPlayer()
	{
		SpriteRegalo.SetActive (false);
		// The upper bound is exclusive, giving 0 to 48, so PRegalo needs at least 49 materials.
		// The same index picks the unlock in LiberaRegalo.
		int regalo = UnityEngine.Random.Range (0, 49); //Cuanto Regalos tenemos en principio
		Muneco.SetActive (true);
		// GetComponentInChildren skips inactive objects by default, and Awake deactivates Muneco
		// before its first lookup, so the renderer is fetched again after activation.
		ElMesh = Muneco.GetComponentInChildren<SkinnedMeshRenderer> ();
		ElMesh.material = PRegalo [regalo];
		LiberaRegalo(regalo);
		StartCoroutine(Restrt(3));
	}

	IEnumerator Restrt (float time)
	{
		// WaitForSeconds uses scaled time, so the reload waits longer while Time.timeScale is
		// below 1 and never fires at 0.
		yield return new WaitForSeconds(time);
		SceneManager.LoadScene("PlayFast");
	}

	void RegaloDone (){
		// Requiring GestorLandia.Jugando and then clearing it makes the end sequence run once,
		// even though Update keeps setting QuestGanada on every frame after the goal is met.
		if (QuestGanada == true && GestorLandia.Jugando == true) {
			GestorLandia.Jugando = false;
			Coco.SetActive (false);
			Controles.SetActive (false);
			LosCanvas.SetActive (false);
			LaVida.Vives = false;
			LaVida.done = true;
			TextRward.SetActive (true);
			Instantiate (ParticulasEnd);
			SpriteRegalo.SetActive (true);// esto se ha hecho asi para dejarlo listo para el clickado del regalo
			QuestGanada = false;
		}
	}

	void Update () {
		empieza = GestorLandia.Jugando;
		// Counted quests redraw from CuantosQuestDone each frame. Only the clock quest (type 5)
		// advances CuanToTemp, and only while GestorLandia.Jugando is true.
		if (TiposMisi != 5) {			
			miResto.text = CuantosQuestDone+" / "+Temporizador;
		}

		if ((TiposMisi == 5)&&(empieza == true)) {
			CuanToTemp = CuanToTemp + Time.deltaTime;
			// Seconds are rounded for display only. The comparison below uses the unrounded sum,
			// so 59.6 shows as 60 before a target of 60 is reached.
			miResto.text = (Mathf.Round(CuanToTemp))+" / "+Temporizador;
		}
		if (CuanToTemp >= Temporizador) {
			QuestGanada = true;
			RegaloDone ();
		}

		// This is exact equality between the int counter and the float target: the quest completes
		// on the frame the count equals the target, for example a count of 12 for a scaled target
		// of 12.
		if (CuantosQuestDone == Temporizador) {
			QuestGanada = true;
			RegaloDone ();
		}
	}

	void LiberaRegalo (int cual){
		// Each index saves its skin as the current choice under "MiPiel" and sets that skin's own
		// flag key to 1. Indices 0, 1 and 2 all give the same skin, so it is three times as likely
		// as any other.
		switch (cual)
		{
		case 0:
			PlayerPrefs.SetString ("MiPiel","Zombie");
			PlayerPrefs.SetInt ("Zombie",1);
			break;
		case 1:
			PlayerPrefs.SetString ("MiPiel","Zombie");
			PlayerPrefs.SetInt ("Zombie",1);
			break;
		case 2:
			PlayerPrefs.SetString ("MiPiel","Zombie");
			PlayerPrefs.SetInt ("Zombie",1);
			break;
		case 3:
			PlayerPrefs.SetString ("MiPiel","Vaca");
			PlayerPrefs.SetInt ("Vaca",1);
			break;
		case 4:
			PlayerPrefs.SetString ("MiPiel","Terminador");
			PlayerPrefs.SetInt ("Terminador",1);
			break;
		case 5:
			PlayerPrefs.SetString ("MiPiel","RoboLoL");
			PlayerPrefs.SetInt ("RoboLoL",1);
			break;
		case 6:
			PlayerPrefs.SetString ("MiPiel","PokeTrainer");
			PlayerPrefs.SetInt ("PokeTrainer",1);
			break;
		case 7:
			PlayerPrefs.SetString ("MiPiel","Picatxu");
			PlayerPrefs.SetInt ("Picatxu",1);
			break;
		case 8:
			PlayerPrefs.SetString ("MiPiel","Sqyrim");
			PlayerPrefs.SetInt ("Sqyrim",1);
			break;
		case 9:
			PlayerPrefs.SetString ("MiPiel","Soldier");
			PlayerPrefs.SetInt ("Soldier",1);
			break;
		case 10:
			PlayerPrefs.SetString ("MiPiel","Sponge");
			PlayerPrefs.SetInt ("Sponge",1);
			break;
		case 11:
			PlayerPrefs.SetString ("MiPiel","Tor");
			PlayerPrefs.SetInt ("Tor",1);
			break;
		case 12:
			PlayerPrefs.SetString ("MiPiel","Perry");
			PlayerPrefs.SetInt ("Perry",1);
			break;
		case 13:
			PlayerPrefs.SetString ("MiPiel","Batmen");
			PlayerPrefs.SetInt ("Batmen",1);
			break;
		case 14:
			PlayerPrefs.SetString ("MiPiel","Donatello");
			PlayerPrefs.SetInt ("Donatello",1);
			break;
		case 15:
			PlayerPrefs.SetString ("MiPiel","Leonardo");
			PlayerPrefs.SetInt ("Leonardo",1);
			break;
		case 16:
			PlayerPrefs.SetString ("MiPiel","Rafael");
			PlayerPrefs.SetInt ("Rafael",1);
			break;
		case 17:
			PlayerPrefs.SetString ("MiPiel","Troll");
			PlayerPrefs.SetInt ("Troll",1);
			break;
		case 18:
			PlayerPrefs.SetString ("MiPiel","Trunqs");
			PlayerPrefs.SetInt ("Trunqs",1);
			break;
		case 19:
			PlayerPrefs.SetString ("MiPiel","Vegita");
			PlayerPrefs.SetInt ("Vegita",1);
			break;
		case 20:
			PlayerPrefs.SetString ("MiPiel","Goqu");
			PlayerPrefs.SetInt ("Goqu",1);
			break;
		case 21:
			PlayerPrefs.SetString ("MiPiel","Benten");
			PlayerPrefs.SetInt ("Benten",1);
			break;
		case 22:
			PlayerPrefs.SetString ("MiPiel","Lobito");
			PlayerPrefs.SetInt ("Lobito",1);
			break;
		case 23:
			PlayerPrefs.SetString ("MiPiel","Fantasma");
			PlayerPrefs.SetInt ("Fantasma",1);
			break;
		case 24:
			PlayerPrefs.SetString ("MiPiel","Luis");
			PlayerPrefs.SetInt ("Luis",1);
			break;
		case 25:
			PlayerPrefs.SetString ("MiPiel","Hulki");
			PlayerPrefs.SetInt ("Hulki",1);
			break;
		case 26:
			PlayerPrefs.SetString ("MiPiel","IronBoy");
			PlayerPrefs.SetInt ("IronBoy",1);
			break;
		case 27:
			PlayerPrefs.SetString ("MiPiel","Capitan");
			PlayerPrefs.SetInt ("Capitan",1);
			break;
		case 28:
			PlayerPrefs.SetString ("MiPiel","Spidey");
			PlayerPrefs.SetInt ("Spidey",1);
			break;
		case 29:
			PlayerPrefs.SetString ("MiPiel","Narutto");
			PlayerPrefs.SetInt ("Narutto",1);
			break;
		case 30:
			PlayerPrefs.SetString ("MiPiel","Jinxi");
			PlayerPrefs.SetInt ("Jinxi",1);
			break;
		case 31:
			PlayerPrefs.SetString ("MiPiel","Asesinillo");
			PlayerPrefs.SetInt ("Asesinillo",1);
			break;
		case 32:
			PlayerPrefs.SetString ("MiPiel","GhostyColdy");
			PlayerPrefs.SetInt ("GhostyColdy",1);
			break;
		case 33:
			PlayerPrefs.SetString ("MiPiel","Timy");
			PlayerPrefs.SetInt ("Timy",1);
			break;
		case 34:
			PlayerPrefs.SetString ("MiPiel","Hichigo");
			PlayerPrefs.SetInt ("Hichigo",1);
			break;
		case 35:
			PlayerPrefs.SetString ("MiPiel","Lolailol");
			PlayerPrefs.SetInt ("Lolailol",1);
			break;
		case 36:
			PlayerPrefs.SetString ("MiPiel","Magnetico");
			PlayerPrefs.SetInt ("Magnetico",1);
			break;
		case 37:
			// "MechaFrizer", "OwenGradi" and "Herobrine" are the same flag keys ContadorDead sets
			// when a tally reaches 500, so either path unlocks them.
			PlayerPrefs.SetString ("MiPiel","MechaFrizer");
			PlayerPrefs.SetInt ("MechaFrizer",1);
			break;
		case 38:
			PlayerPrefs.SetString ("MiPiel","Teby");
			PlayerPrefs.SetInt ("Teby",1);
			break;
		case 39:
			PlayerPrefs.SetString ("MiPiel","Maria");
			PlayerPrefs.SetInt ("Maria",1);
			break;
		case 40:
			PlayerPrefs.SetString ("MiPiel","Lulu");
			PlayerPrefs.SetInt ("Lulu",1);
			break;
		case 41:
			PlayerPrefs.SetString ("MiPiel","Megan");
			PlayerPrefs.SetInt ("Megan",1);
			break;
		case 42:
			PlayerPrefs.SetString ("MiPiel","AlanGramt");
			PlayerPrefs.SetInt ("AlanGramt",1);
			break;
		case 43:
			PlayerPrefs.SetString ("MiPiel","OwenGradi");
			PlayerPrefs.SetInt ("OwenGradi",1);
			break;
		case 44:
			PlayerPrefs.SetString ("MiPiel","Spinosaurios");
			PlayerPrefs.SetInt ("Spinosaurios",1);
			break;
		case 45:
			PlayerPrefs.SetString ("MiPiel","DinoGirl");
			PlayerPrefs.SetInt ("DinoGirl",1);
			break;
		case 46:
			PlayerPrefs.SetString ("MiPiel","Heisenberg");
			PlayerPrefs.SetInt ("Heisenberg",1);
			break;
		case 47:
			PlayerPrefs.SetString ("MiPiel","HeroBrineJurassic");
			PlayerPrefs.SetInt ("HeroBrineJurassic",1);
			break;
		case 48:
			PlayerPrefs.SetString ("MiPiel","Herobrine");
			PlayerPrefs.SetInt ("Herobrine",1);
			break;
		}
	}
}
