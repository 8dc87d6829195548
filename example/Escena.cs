// The example host's scene: builds "PlayFast" in code, as the Unity scene holds it, with every field set before Awake.
using System;
using System.Collections.Generic;
using System.Reflection;
using TouchControlsKit;
using UnityEngine;
using UnityEngine.UI;

public static class Escena
{
	/// <summary>
	/// Each name becomes a prefab tagged Disparo, which is the tag the enemies' Rompible breaks on.
	/// Each is also registered under Resources as "Disparos/" plus the name; none goes into the
	/// pool list.
	/// </summary>
	public static readonly string[] Disparos = { "Bola", "PokeBola", "Thunder", "Flechas", "Thor", "BatShoot", "Estrella", "Kame", "Garras", "Hulk", "IronBoy", "Escudo" };
	/// <summary>
	/// Each name becomes a child of MasterSelec whose mesh material carries that same name.
	/// </summary>
	public static readonly string[] Personajes = { "Perry", "Luis", "Zombie", "Vaca", "Marcos", "LittleMak", "DeadPool" };
	/// <summary>
	/// Each entry must match a public GameObject field of GestorLandia, because Armar sets them by
	/// reflection and the host's show command reads them the same way. A name with no such field
	/// makes GetField return null and the SetValue call throw.
	/// </summary>
	public static readonly string[] Paneles = { "CPlay", "title", "CHud", "CHudLv", "CGO", "CSettings", "CLevel", "Controles", "CDeadLv", "ClvEnd", "Rvives", "CRates", "CCompraS", "RCompras", "CMision", "CQuest", "MaquinaMision", "ImagNoPlay", "ImagenFade", "ImagenPausa", "backShoot", "ShoCredi", "BoxSelec", "Avisador", "AvisadorQuest" };

	/// <summary>
	/// Components queued by Poner and Prefab during Armar, which Rellenar visits afterwards.
	/// Components added with a plain AddComponent are never queued, so their empty fields stay
	/// empty.
	/// </summary>
	static readonly List<Component> porRellenar = new List<Component>();

	/// <summary>Starts afresh: no objects, no pending frames, then "PlayFast" built and woken.</summary>
	public static void Iniciar()
	{
		Motor.Reiniciar();
		Motor.ConstruirEscena = Construir;
		Construir("PlayFast");
	}

	/// <summary>"Loader", the loading scene, leads to PlayFast: both build the same objects.</summary>
	public static void Construir(string nombre)
	{
		Motor.Cargar();
		// Clearing the queue here means a rebuild never revisits components from the previous
		// build.
		porRellenar.Clear();
		Armar();
		// This runs only after Armar has finished, so placeholders land only in fields that Armar
		// left null.
		foreach (Component c in porRellenar) Rellenar(c);
		Motor.Arrancar();
	}

	/// <summary>
	/// Queues the new component for Rellenar. Use AddComponent directly instead when a component's
	/// empty fields must stay empty.
	/// </summary>
	static T Poner<T>(GameObject g) where T : Component
	{
		T c = g.AddComponent<T>();
		porRellenar.Add(c);
		return c;
	}

	static GameObject Obj(string nombre, GameObject padre = null, params Type[] tipos)
	{
		GameObject g = new GameObject(nombre, tipos);
		// Passing false keeps the child's local position, rotation and scale as they are rather
		// than its world ones. A fresh child therefore sits at its parent's origin.
		if (padre != null) g.transform.SetParent(padre.transform, false);
		return g;
	}

	static Text Texto(string nombre, GameObject padre) { return Obj(nombre, padre, typeof(Text)).GetComponent<Text>(); }

	/// <summary>
	/// The tag and layer are set before Motor.Prefab sees the object. Every component present at
	/// this point is queued, but components added afterwards (as Rompe adds) are not.
	/// </summary>
	static GameObject Prefab(string nombre, string tag, int layer, params Type[] tipos)
	{
		GameObject g = Obj(nombre, null, tipos);
		g.tag = tag;
		g.layer = layer;
		porRellenar.AddRange(g.GetComponents<Component>());
		return Motor.Prefab(g);
	}

	static void Armar()
	{
		GameObject gestor = Obj("GestorLandia");
		GestorLandia gl = Poner<GestorLandia>(gestor);
		// AdsGestion must share the GestorLandia object, because its ad callback looks up
		// GestorLandia with GetComponent on its own object.
		gl.misAds = Poner<AdsGestion>(gestor);

		// The pools and every prefab the scripts spawn by name.
		GameObject zonaZigz = Prefab("ZonaZigz", "Pisable", 8, typeof(BoxCollider), typeof(MeshRenderer));
		// The platform child sits half a unit above the zone's origin. It is built with Obj rather
		// than Poner, so its SwitchX is never filled by Rellenar.
		Motor.Prefab(Obj("Plataforma", zonaZigz, typeof(SwitchX))).transform.localPosition = new Vector3(0, .5f, 0);
		GameObject zonaAsce = Prefab("ZonaAsce", "Pisable", 8, typeof(BoxCollider), typeof(MeshRenderer), typeof(SwithenY));
		zonaAsce.GetComponent<SwithenY>().Box = zonaAsce;
		GameObject moneda = Prefab("Moneda", "Monedas", 0, typeof(Rigidbody), typeof(BoxCollider), typeof(RotaMonedas));
		RotaMonedas rm = moneda.GetComponent<RotaMonedas>();
		rm.miBody = moneda.GetComponent<Rigidbody>();
		rm.rotSpeed = 90;
		// The pools are keyed by prefab name, so this string must equal the "chispas" prefab's
		// name exactly.
		rm.chispas = "chispas";
		GameObject fondo = Prefab("Fondo", "Untagged", 0, typeof(SpriteRenderer));
		fondo.transform.localScale = new Vector3(20, 10, 1);
		// The explosion stays out of the pool list and is handed straight to the quest and to the
		// gift.
		GameObject explosion = Prefab("Explosion", "Untagged", 0, typeof(ParticleSystem), typeof(SelfDestroy));
		// This list becomes PoolManager.prefabs, which gives one pool per entry, keyed by name.
		// The strings given later to LvCtrl, GestorCubos, GestorDecosB, ReplicaFondo and LaVida
		// must match these names. Rompe gives the box kind 8, broken by Player, and gives Raptor
		// 2, Creeper 3 and Zombie 4, each broken by Disparo.
		List<GameObject> prefabs = new List<GameObject> {
			Prefab("ZonaPast", "Pisable", 8, typeof(BoxCollider), typeof(MeshRenderer)),
			Prefab("ZonaCany", "Pisable", 8, typeof(BoxCollider), typeof(MeshRenderer)),
			Prefab("ZonaScal", "Pisable", 8, typeof(BoxCollider), typeof(MeshRenderer)),
			Prefab("ZonaVaci", "Untagged", 0, typeof(MeshRenderer)),
			zonaZigz, zonaAsce, moneda, fondo,
			Prefab("META", "Meta", 0, typeof(BoxCollider), typeof(MeshRenderer)),
			Prefab("Lava", "Muerte", 0, typeof(BoxCollider), typeof(MeshRenderer)),
			Rompe(Prefab("CuboSorpresa", "Mongoladas", 0, typeof(BoxCollider), typeof(MeshRenderer), typeof(RptateBox)), 8, "Player"),
			Prefab("partis", "Untagged", 0, typeof(ParticleSystem), typeof(MeshRenderer), typeof(PoolParticleHelper), typeof(SelfDestroy)),
			Prefab("partisSpawn", "Untagged", 0, typeof(ParticleSystem), typeof(PoolTierra)),
			Prefab("chispas", "Untagged", 0, typeof(ParticleSystem), typeof(MeshRenderer), typeof(PoolParticleHelper), typeof(PoolTierra)),
			Prefab("Deco1", "Untagged", 0, typeof(MeshRenderer), typeof(RotaBat)),
			Prefab("Deco2", "Untagged", 0, typeof(MeshRenderer), typeof(RotateTor)),
			Prefab("Deco3", "Untagged", 0, typeof(MeshRenderer), typeof(Miueve)),
			Prefab("Deco4", "Untagged", 0, typeof(MeshRenderer), typeof(ScaleTest)),
			Rompe(Prefab("Raptor", "Creeper", 0, typeof(BoxCollider), typeof(MeshRenderer)), 2, "Disparo"),
			Rompe(Prefab("Creeper", "Creeper", 0, typeof(BoxCollider), typeof(MeshRenderer)), 3, "Disparo"),
			Rompe(Prefab("Zombie", "Creeper", 0, typeof(BoxCollider), typeof(MeshRenderer)), 4, "Disparo"),
			Prefab("SavePoint", "SavePoint", 0, typeof(BoxCollider), typeof(MeshRenderer)),
		};
		// Places the five layer-8 zones at the ground's position.
		foreach (GameObject p in prefabs.FindAll(p => p.layer == 8)) p.transform.position = new Vector3(0, 27.2f, -46.5f);
		foreach (string d in Disparos)
		{
			GameObject tiro = Prefab(d, "Disparo", 0, typeof(Rigidbody), typeof(BoxCollider), typeof(bullet));
			Resources.Registrar("Disparos/" + d, tiro);
		}
		GameObject pool = Obj("PoolManager");
		// PoolManager is added without Poner, so prefabs is its only field that gets set.
		pool.AddComponent<PoolManager>().prefabs = prefabs.ToArray();

		// Light and weather.
		GameObject luces = Obj("Luces", null, typeof(Light));
		CambioMiClima clima = luces.AddComponent<CambioMiClima>();
		// CambioMiClima indexes these arrays from 0 to 2. Restart shows index 0 of each, which is
		// Sol and Bosque.
		clima.climas = new[] { Obj("Sol", luces), Obj("Lluvia", luces), Obj("Nieve", luces) };
		clima.fondos = new[] { Obj("Bosque", luces), Obj("Desierto", luces), Obj("Noche", luces) };
		GameObject suelo = Obj("Suelo", null, typeof(BoxCollider));
		suelo.layer = 8;
		// The box is 1 unit high around y 27.2, so its top is at 27.7. The player, starting at y
		// 27.78, begins 0.08 above that surface.
		suelo.GetComponent<BoxCollider>().size = new Vector3(40, 1, 10);
		suelo.transform.position = new Vector3(0, 27.2f, -46.5f);

		// The panels.
		GameObject canvas = Obj("Canvas");
		// Every panel is a child of Canvas and starts active except the three hidden below. The
		// texts placed under a panel show only while that panel is active in the hierarchy.
		foreach (string p in Paneles) typeof(GestorLandia).GetField(p).SetValue(gl, Obj(p, canvas));
		gl.ShoCredi.SetActive(false);
		gl.Avisador.SetActive(false);
		gl.AvisadorQuest.SetActive(false);
		gl.aviso = Texto("aviso", gl.ImagNoPlay);
		gl.siPAusa = Texto("siPAusa", gl.ImagenPausa);
		gl.shoottx = Texto("shoottx", gl.backShoot);
		gl.restar = Texto("restar", gl.backShoot);
		gl.context = Texto("context", gl.Rvives);
		gl.imgConti = Obj("imgConti", gl.Rvives, typeof(Image)).GetComponent<Image>();
		gl.ImagenFade.AddComponent<Image>();
		gl.ImagenPausa.AddComponent<Image>();
		gl.MisionBoton = Obj("MisionBoton", gl.CPlay, typeof(Button));
		gl.InsaneBoton = Obj("InsaneBoton", gl.CPlay, typeof(Button));
		gl.toRecord = Obj("toRecord", gl.CPlay, typeof(Button));
		gl.sound = Obj("sound", gl.CSettings, typeof(Image)).GetComponent<Image>();
		gl.shadow = Obj("shadow", gl.CSettings, typeof(Image)).GetComponent<Image>();
		GetInfo info = Poner<GetInfo>(Obj("GetInfo", gl.CLevel));
		info.Lv = Texto("Lv", gl.CLevel);
		info.Dista = Texto("Dista", gl.CLevel);
		info.Enemie = Texto("Enemie", gl.CLevel);
		info.Rewar = Texto("Rewar", gl.CLevel);
		// Each of the 15 buttons shares the one GetInfo. Nivel reads row n-1 of Niveles, so button
		// 3 gets row 2: "9", "2", "Marcos".
		for (int n = 1; n <= 15; n++) Nivel(n, Obj("Nivel" + n, gl.CLevel).AddComponent<BotonNivel>()).info = info;

		// The controls.
		DPadBase dpad = Obj("DPad", gl.Controles).AddComponent<DPadBase>();
		Obj("jumpButton", gl.Controles, typeof(Button));
		Obj("shootButton", gl.Controles, typeof(Button));
		gl.Controles.AddComponent<onEnabled>().midpad = dpad;

		// The player, its ground, and the chaser.
		GameObject jugador = Obj("Jugador", null, typeof(Rigidbody), typeof(Animator), typeof(AudioSource), typeof(BoxCollider), typeof(BoxCollider));
		// The tag Player is what the surprise box's Rompible breaks on. Layer 9 lies outside the
		// mask 1 << 8 (256) that selects the ground layer.
		jugador.tag = "Player";
		jugador.layer = 9;
		jugador.transform.position = new Vector3(0, 27.78f, -46.5f);
		GameObject piel = Obj("Piel", jugador, typeof(SkinnedMeshRenderer));
		Obj("Particulas", jugador, typeof(ParticleEmitter));
		GestorPiel gp = Poner<GestorPiel>(jugador);
		gp.PielChild = piel;
		// Gives 57 materials, named Piel0 to Piel56.
		gp.listMat = Materiales("Piel", 57);
		CtrlJuga cj = Poner<CtrlJuga>(jugador);
		cj.miBody = jugador.GetComponent<Rigidbody>();
		cj.miAnim = jugador.GetComponent<Animator>();
		cj.miAudio = jugador.GetComponent<AudioSource>();
		cj.Mano = Obj("Mano", jugador).transform;
		cj.lolas = Texto("Lolas", canvas).gameObject;
		cj.show1 = Texto("show1", gl.CHud);
		cj.show2 = Texto("show2", gl.CHudLv);
		cj.Layers = 1 << 8;
		cj.velosho = 10;
		cj.mamyanim = new RuntimeAnimatorController[] { new RuntimeAnimatorController { name = "Corre" }, new RuntimeAnimatorController { name = "Vuela" }, new RuntimeAnimatorController { name = "Pesado" } };
		// The chaser is tagged Creeper and starts 4 units behind the player. LaVida and
		// QuestEvents share it, and CameraSmoothFollow's Mision and Insane switch it on through
		// LaVida.
		GameObject coco = Obj("Coco", null, typeof(Animator), typeof(BoxCollider));
		coco.tag = "Creeper";
		coco.transform.position = new Vector3(-4, 26.66f, -46.76f);
		LaVida lv = Poner<LaVida>(jugador);
		lv.midpad = dpad;
		lv.miBody = cj.miBody;
		lv.elaudio = cj.miAudio;
		lv.suRender = piel.GetComponent<SkinnedMeshRenderer>();
		lv.miGestor = gl;
		lv.coco = coco;
		lv.Controles = gl.Controles;
		lv.failed = Texto("failed", gl.CDeadLv);
		BoxCollider[] cajas = jugador.GetComponents<BoxCollider>();
		lv.fisicBox = cajas[0];
		lv.secBox = cajas[1];
		// Both values are pool names and must match the particle prefabs in the list above.
		lv.partis = "partis";
		lv.partisSpawn = "partisSpawn";

		// The camera that follows the player.
		gl.LaCamara = Obj("LaCamara", null, typeof(Camera));
		gl.LaCamara.tag = "MainCamera";
		gl.LaCamara.transform.position = new Vector3(0, 28.5f, -52);
		CameraSmoothFollow sigue = Poner<CameraSmoothFollow>(gl.LaCamara);
		// CameraSmoothFollow's Awake reads LaVida from this target, which is why LaVida is put on
		// Jugador above.
		sigue.target = jugador;

		// The builders of the track: the level, the endless track, the props and the backdrop.
		gl.InstaLv = Obj("InstaLv");
		gl.InstaLv.transform.position = new Vector3(2, 27.2f, -46.5f);
		LvCtrl nivel = Poner<LvCtrl>(gl.InstaLv);
		// The level builder gets the layer-8 zones, ZonaVaci, META, the three Creeper-tagged
		// enemies, CuboSorpresa and SavePoint. Lava, coins, backdrop, particles and decorations
		// are left out; lava, coins and the box are instead named by pool below.
		nivel.SpawnablePrefabs = prefabs.FindAll(p => p.layer == 8 || p.name == "ZonaVaci" || p.tag == "Meta" || p.tag == "Creeper" || p.name == "CuboSorpresa" || p.name == "SavePoint").ToArray();
		nivel.milava = "Lava";
		nivel.Moneda = "Moneda";
		nivel.CubSorpre = "CuboSorpresa";
		nivel.mifollow = sigue;
		nivel.miClima = clima;
		lv.LvContr = gl.InstaLv;
		gl.InstaNorm = Obj("InstaNorm");
		gl.InstaNorm.transform.position = new Vector3(2, 27.2f, -46.5f);
		GestorCubos cubos = Poner<GestorCubos>(gl.InstaNorm);
		// Dictionary keys compare case by case, so ZonaZigZ needs the exact prefab name
		// "ZonaZigz".
		cubos.ZonaPast = "ZonaPast"; cubos.ZonaZigZ = "ZonaZigz"; cubos.ZonaScal = "ZonaScal"; cubos.ZonaCany = "ZonaCany";
		cubos.ZonaVaci = "ZonaVaci"; cubos.ZonaAsce = "ZonaAsce"; cubos.milava = "Lava"; cubos.Moneda = "Moneda";
		cubos.CubSorpre = "CuboSorpresa"; cubos.Creep = "Creeper";
		gl.InstaDeco = Obj("InstaDeco");
		GestorDecosB decos = Poner<GestorDecosB>(gl.InstaDeco);
		// There are five kinds over four prefabs: tipo1 and tipo2 both spawn Deco1.
		decos.tipo1 = "Deco1"; decos.tipo2 = "Deco1"; decos.tipo3 = "Deco2"; decos.tipo4 = "Deco3"; decos.tipo5 = "Deco4";
		gl.InstaTre = Obj("InstaTre", null, typeof(SpriteRenderer));
		// Uses the same 20 by 10 scale as the Fondo prefab that ReplicaFondo spawns by name.
		gl.InstaTre.transform.localScale = new Vector3(20, 10, 1);
		Poner<ReplicaFondo>(gl.InstaTre).fondo = "Fondo";

		// Missions.
		gl.GestorQuest = Obj("GestorQuest", canvas);
		QuestEvents quest = Poner<QuestEvents>(gl.GestorQuest);
		quest.SpriteRegalo = Obj("SpriteRegalo", gl.GestorQuest, typeof(MeshRenderer));
		quest.SpriteRegalo.SetActive(false);
		quest.Muneco = Obj("Muneco", gl.GestorQuest);
		Obj("Cuerpo", quest.Muneco, typeof(SkinnedMeshRenderer));
		quest.Coco = coco;
		quest.Controles = gl.Controles;
		quest.LosCanvas = gl.CHud;
		quest.ParticulasEnd = explosion;
		quest.texQ = Texto("texQ", gl.CQuest).gameObject;
		quest.Imgae = Obj("Imgae", gl.CQuest, typeof(Image));
		quest.TextRward = Texto("TextRward", gl.GestorQuest).gameObject;
		quest.TextRward.GetComponent<Text>().text = "Touch the gift";
		quest.PRegalo = Materiales("Regalo", 49);
		// Slotx2 sits on the MaquinaMision panel, so each time that panel is enabled it waits for
		// GestorQuest to be active in the hierarchy and then starts a quest.
		Poner<Slotx2>(gl.MaquinaMision).quest = quest;

		// Coins, kills, sign-in, notifications, settings, versus.
		Monedero monedero = Poner<Monedero>(Obj("Monedero"));
		monedero.sumoney = Texto("sumoney", gl.CPlay);
		monedero.micont = Texto("micont", gl.CHud);
		monedero.micont2 = Texto("micont2", gl.CHudLv);
		Poner<ContadorDead>(Obj("ContadorDead")).BestText = Texto("BestText", gl.CPlay);
		GestorJuego juego = Poner<GestorJuego>(Obj("GestorJuego"));
		juego.msg = Texto("msg", gl.CPlay);
		juego.signinButton = Obj("signinButton", gl.CPlay, typeof(Button));
		Texto("signinText", juego.signinButton);
		juego.achievementButton = Obj("achievementButton", gl.CPlay);
		juego.highScoreButton = Obj("highScoreButton", gl.CPlay);
		Poner<SendEvents>(Obj("SendEvents")).sunoti = Obj("sunoti", gl.CSettings, typeof(Image)).GetComponent<Image>();
		Poner<CtrlSett>(Obj("CtrlSett")).Langu = Texto("Langu", gl.CSettings);
		GestorPvP pvp = Poner<GestorPvP>(Obj("GestorPvP"));
		// The timer text hangs under GestorPvP itself rather than under a panel.
		pvp.timer = Texto("timer", pvp.gameObject);

		// The selection screen, the falling gift and its Unlock sign.
		gl.MasterSelec = Obj("MasterSelec");
		foreach (string p in Personajes)
		{
			GameObject pj = Obj(p, gl.MasterSelec);
			pj.AddComponent<InfoCharacter>();
			Obj("Malla", pj, typeof(SkinnedMeshRenderer)).GetComponent<SkinnedMeshRenderer>().material = new Material { name = p };
		}
		// The Unlock sign starts 300 units above the Canvas origin.
		GameObject cartel = Obj("Unlock", canvas, typeof(RectTransform), typeof(MeSubo));
		cartel.transform.localPosition = new Vector3(0, 300, 0);
		gl.GestorREgal = Obj("GestorREgal");
		GameObject regalo = Obj("Regalo", gl.GestorREgal, typeof(Rigidbody), typeof(BoxCollider), typeof(RegaloDado));
		// The gift starts at y 31, which is 3.3 above the ground's top face at 27.7. MiRegaloEs
		// names one of the Personajes.
		regalo.transform.position = new Vector3(3, 31, -46.8f);
		regalo.GetComponent<RegaloDado>().MiRegaloEs = "Marcos";
		regalo.GetComponent<RegaloDado>().Explosion = explosion;
	}

	static GameObject Rompe(GameObject g, int tipo, string rompe)
	{
		// Rompible is added after Prefab queued the object's components, so Rellenar skips it.
		// Because it is a PoolItem, the pool's GetComponent<PoolItem> finds it instead of adding a
		// plain one.
		Rompible r = g.AddComponent<Rompible>();
		r.tipo = tipo;
		r.rompe = rompe;
		return g;
	}

	/// <summary>A level button holds what its level gives, as the scene holds it: the distance the player's count shows at the goal, the enemies and the reward.</summary>
	static readonly string[,] Niveles = {
		{ "10", "1", "20 coins" }, { "10", "1", "40 coins" }, { "9", "2", "Marcos" }, { "11", "1", "80 coins" }, { "10", "2", "100 coins" },
		{ "13", "2", "LittleMak" }, { "13", "2", "140 coins" }, { "15", "2", "160 coins" }, { "14", "3", "DeadPool" }, { "15", "2", "200 coins" },
		{ "15", "2", "220 coins" }, { "15", "2", "Flash" }, { "15", "2", "260 coins" }, { "15", "2", "280 coins" }, { "14", "3", "Joker" },
	};

	/// <summary>
	/// Valid for n from 1 to 15. For example, n = 9 reads row 8: "14", "3", "DeadPool". Any other n
	/// throws.
	/// </summary>
	static BotonNivel Nivel(int n, BotonNivel b)
	{
		b.nivel = n;
		b.distancia = Niveles[n - 1, 0];
		b.enemigos = Niveles[n - 1, 1];
		b.recompensa = Niveles[n - 1, 2];
		return b;
	}

	static Material[] Materiales(string nombre, int n)
	{
		Material[] m = new Material[n];
		// Names run from nombre plus 0 up to nombre plus n-1, for example Regalo0 to Regalo48 for
		// 49.
		for (int i = 0; i < n; i++) m[i] = new Material { name = nombre + i };
		return m;
	}

	/// <summary>A field left empty gets a blank placeholder named after it: a child object, or an asset.</summary>
	static void Rellenar(Component c)
	{
		// Only public instance fields are visited, so private and static fields are never filled.
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			// A field is kept when it holds a value, unless that value is a Unity object that
			// compares as false. Ints, bools and set strings are therefore kept, while null or
			// destroyed objects are replaced.
			if (f.GetValue(c) is object v && !(v is UnityEngine.Object o && !o)) continue;
			// Types not matched below, such as strings, arrays, abstract components and assets
			// without a parameterless constructor, are left null.
			Type t = f.FieldType;
			if (t == typeof(GameObject)) f.SetValue(c, Obj(f.Name, c.gameObject));
			else if (t == typeof(Transform)) f.SetValue(c, Obj(f.Name, c.gameObject).transform);
			else if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract) f.SetValue(c, Obj(f.Name, c.gameObject, t).GetComponent(t));
			else if (typeof(UnityEngine.Object).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null)
			{
				UnityEngine.Object a = (UnityEngine.Object)Activator.CreateInstance(t);
				a.name = f.Name;
				f.SetValue(c, a);
			}
		}
	}
}
