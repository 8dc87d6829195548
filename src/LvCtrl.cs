/*
 * Runs a text level script that builds the track piece by piece. On enable it loads the resource
 * named by the "LevelGo" preference, keeps the script's meaningful lines and indexes prefabs by
 * name. While its renderer is on screen, Update runs one instruction per frame. Spawns place
 * pooled zones and lava at this object's position, which acts as a cursor that each spawn moves
 * forward. Other instructions change the weather, reset the cursor, or store the reward and
 * duration that diEnd later hands to mifollow.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class LvCtrl : MonoBehaviour
{	

	public CameraSmoothFollow mifollow;

	// Script and entry point info
	private List<String> mScript = new List<String>();
	private int mScriptIp;
	/// <summary>
	/// These hold the indices into mScript of lines beginning with ':' and, in parallel, the
	/// integer parsed after the colon. Both lists grow together, so index i of one matches index i
	/// of the other.
	/// </summary>
	private List<int> mScriptEntryPoints = new List<int>();
	private List<int> mScriptEntryPointProbWeight = new List<int>();
	public GameObject[] SpawnablePrefabs; //Add prefabs from the editor
	private Dictionary<String, GameObject> mPrefabDict = new Dictionary<string, GameObject>();

	public String milava;
	private Vector3 lavapos;
	public CambioMiClima miClima;
	private string soyLv;
	private int rwmonedas;
	private string rwplayer;

	public String Moneda;
	public String CubSorpre;
	private int RandomRepop;
	private bool UsadoPop;


	private Vector3 alini;
	private bool construyendo;
	private bool countdownRunning = true;

	/// <summary>
	/// The cursor's starting position, where an "end" instruction puts it back.
	/// </summary>
	void Start()
	{
		alini = transform.position;
	}

	void OnEnable()
	{
		// Resetting before parsing means re-enabling the object replays the level from its first
		// instruction instead of appending a second copy.
		mScript.Clear();
		mScriptIp = 0;
		mScriptEntryPoints.Clear();
		mScriptEntryPointProbWeight.Clear();
		mPrefabDict.Clear();
		PommeTodo ();
	}

	void PommeTodo()
	{
		soyLv = PlayerPrefs.GetString ("LevelGo");

		TextAsset levelScriptTextAsset = Resources.Load<TextAsset>("Niveles/Level"+soyLv);

		if(levelScriptTextAsset==null){
			Debug.LogError("No tenemos daots para nivel "+soyLv);
			return;
		}

		soyLv = PlayerPrefs.GetString ("LevelGo");

		// Carriage returns are removed first so that files with CRLF endings split into the same
		// lines. Trimmed lines that are empty or start with '#' are dropped.
		string[] scriptSplit = levelScriptTextAsset.text.Replace("\r",String.Empty).Split('\n');
		int lineNr = 0;
		foreach(string line in scriptSplit) {
			lineNr++;
			if(line.Trim().Length>0 && !line.Trim().StartsWith("#")) {
				mScript.Add(line.Trim());
				if(line.StartsWith(":")){
					//entrypoint
					mScriptEntryPoints.Add(mScript.Count-1);
					mScriptEntryPointProbWeight.Add(Convert.ToInt32(line.Substring(1)));
				}
			}
		}
		foreach(GameObject prefab in SpawnablePrefabs) {
			// Keyed by prefab name, so a later prefab with the same name replaces an earlier one.
			// Spawn instructions look prefabs up by this name.
			mPrefabDict[prefab.name] = prefab;
		}
	}

	public void diEnd()
	{
		// A "pj" instruction zeroes the coin amount, so the reward is the player string unless a
		// later "coin" instruction sets a nonzero amount.
		if (rwmonedas == 0) {		
			mifollow.DaleRwd (rwplayer);

		} else {
			mifollow.DaleRwd (rwmonedas);
		}
	}
		
	void OnBecameVisible()
	{
		construyendo = true;
	}
	void OnBecameInvisible()
	{
		construyendo = false;
	}
	void Update()
	{
		// Can't do anything unless the script is parsed and instructions are on the stack
		if(mScriptIp < mScript.Count && countdownRunning && construyendo){ //countdownRunning Posibilitamos detener la generación
			ExecuteNextInstruction();
		}
	}
	private void ExecuteNextInstruction()
	{
		String instruction = mScript[mScriptIp++];

		if(instruction.StartsWith(":")) {
			//Just a label for a block, skip this instruction
			return;
		}
		String[] instructionAndArg = instruction.Split(new char[]{' '},2);

		String cmd = instructionAndArg.Length>0 ? instructionAndArg[0].Trim() : String.Empty;
		String arg = instructionAndArg.Length>1 ? instructionAndArg[1].Trim() : String.Empty;

		if("spawn".Equals(cmd)) {
			ExecuteSpawn(arg);
		} else if("wait".Equals(cmd)) {
		}else if("deco".Equals(cmd)){
			Mandaclima (arg);
		}else if("end".Equals(cmd)){
			transform.position = alini;
		} else if("pj".Equals(cmd)){
			rwplayer = arg;
			rwmonedas = 0;
		} else if("lv".Equals(cmd)){
		}else if("coin".Equals(cmd)){
			rwmonedas = Convert.ToInt16(arg);
		}else if("dur".Equals(cmd)){
			mifollow.cuanto = Convert.ToInt32(arg);
		}else if("msg".Equals(cmd)){
		} else {
			Debug.LogError("Invalid instruction: "+arg);
		}
	}

	IEnumerator CountDownme (float countdowndado) 
	{
		float countdown = countdowndado;
		// Clearing the flag stops Update from running instructions until the countdown, reduced by
		// each frame's delta time, reaches zero.
		countdownRunning = false;

		while(!countdownRunning)
		{
			countdown -= Time.deltaTime;

			print (countdown);

			if(countdown <= 0)
			{
				countdownRunning = true;
			}
			yield return null;
		}
	}

	private void Mandaclima (string arg){
		string[] clima;
		clima = arg.Split(new char[]{' '},2);

		// Expects "deco a b" with two numbers. A missing second number makes clima[1] throw
		// IndexOutOfRangeException.
		int clim = Convert.ToInt16(clima[0]);
		int fon = Convert.ToInt16(clima[1]);

		miClima.Esteclima(clim,fon);
	}

	private void ExecuteSpawn(string arg)
	{
		string[] spawnargs;
		spawnargs = arg.Split(new char[]{' '},2);
		String prefabId = spawnargs[0];
		// Every spawn needs a second token, the distance the cursor moves afterwards; "spawn META"
		// alone throws on the index.
		float avanzo = Convert.ToSingle (spawnargs [1]);

		if(!mPrefabDict.ContainsKey(prefabId)) {
			Debug.LogError("Prefab not found in level prefab dict: "+prefabId);
			return;
		}
		// Trace with the cursor at x = 10: "spawn ZonaZigz 4" spawns at 10.5, puts lava at 11 and
		// leaves the cursor at 15. The +1 of ZonaAsce also stays in the cursor, while META is
		// placed at an offset without moving it.
		switch(prefabId) {
		case "META": 
		Vector3 metaPos =transform.position;
		metaPos.y-=0.45f;
		metaPos.x+=3.5f;
		PoolManager.Spawn(mPrefabDict[prefabId].transform.name, metaPos, Quaternion.Euler(0,0,0));
		break;
		case "ZonaAsce":
			transform.position = new Vector3(transform.position.x+1 , transform.position.y, transform.position.z );
			PoolManager.Spawn(mPrefabDict[prefabId].transform.name, transform.position, Quaternion.Euler(0,180,0));
			break;
		case "ZonaCany":
			PoolManager.Spawn(mPrefabDict[prefabId].transform.name, transform.position, Quaternion.Euler(0,90,0));
			break;
		case "ZonaPast":
			PoolManager.Spawn(mPrefabDict[prefabId].transform.name, transform.position, Quaternion.Euler(0,90,0));
			RandomRepop = UnityEngine.Random.Range (0,3);
			UsadoPop = false;
			ColocaCosas (RandomRepop);
			break;
		case "ZonaScal":
			PoolManager.Spawn(mPrefabDict[prefabId].transform.name, transform.position, Quaternion.Euler(0,90,0));
			break;
		case "ZonaVaci":
			PoolManager.Spawn(mPrefabDict[prefabId].transform.name, transform.position, Quaternion.Euler(0,0,0));
			break;
		case "ZonaZigz":
			transform.position = new Vector3(transform.position.x+0.5f , transform.position.y, transform.position.z );
			PoolManager.Spawn(mPrefabDict[prefabId].transform.name, transform.position, Quaternion.Euler(0,0,0));
			transform.position = new Vector3(transform.position.x+0.5f , transform.position.y, transform.position.z );
			break;
		default:
				PoolManager.Spawn(mPrefabDict[prefabId].transform.name, transform.position, Quaternion.Euler(0,270,0));
		break;
		}

		//Ahora spawneamos la lava tambien, por biene
		lavapos = transform.position;
		lavapos.y= -1;
		lavapos.z=0;
		PoolManager.Spawn(milava, lavapos, Quaternion.Euler(0,0,0));

		transform.position = new Vector3(transform.position.x+avanzo , transform.position.y, transform.position.z );
	}

	//OTROS SISTEMAS Y REPOPS

	private void ColocaCosas (int QueCosa){
		// ExecuteSpawn clears UsadoPop just before calling, so from there this guard always
		// passes.
		if(!UsadoPop)
		{
			UsadoPop = true;
			// Random.Range(0,3) yields 0, 1 or 2. Two zones in three get a coin 2 units left of
			// and 5 above the cursor, and one gets a surprise cube at height 28.2.
			switch (QueCosa) 
			{
			case 0:
				Vector3 moneditapos;
				moneditapos = transform.position;
				moneditapos.x =  transform.position.x - 2f;
				moneditapos.y +=  5;
				PoolManager.Spawn(Moneda, moneditapos, transform.rotation);
				break;
			case 1:
				Vector3 moneditapos2;
				moneditapos2 = transform.position;
				moneditapos2.x =  transform.position.x - 2f;
				moneditapos2.y +=  5;
				PoolManager.Spawn(Moneda, moneditapos2, transform.rotation);
				break;
			case 2:
				Vector3 cuboSorpresiplo;
				cuboSorpresiplo = transform.position;
				cuboSorpresiplo.x =  transform.position.x;
				cuboSorpresiplo.y =  28.2f;
				PoolManager.Spawn(CubSorpre, cuboSorpresiplo, transform.rotation);
				break;
			}
		}
	}
}
