/*
 * Shared base for the game's tests, which run one at a time because they share static state. The
 * constructor returns prefs, services and statics to their launch values. Abrir stores prefs and
 * builds the scene, Run passes script lines to Anfitrion, and the other helpers find objects and
 * texts by name or type.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts a fresh launch: no saved prefs, the services new, the game's statics as at launch, then PlayFast built as the example builds it.</summary>
public abstract class Base
{
	protected Base()
	{
		PlayerPrefs.DeleteAll();
		GameManager.Reiniciar();
		OneSignal.Reiniciar();
		Advertisement.Resultado = ShowResult.Finished;
		Advertisement.Mostrados = 0;
		AndroidJavaObject.PaquetesInstalados.Clear();
		AudioListener.volume = 1;
		GestorLandia.ResetCont();
		GestorLandia.ResetContRate();
		GestorLandia.leveando = false;
		Slotx2.hagoQuest = false;
		RotaMonedas.howcoin = 1;
		UnityEngine.Random.InitState(7);
	}

	/// <summary>
	/// Each argument is key=value. A value that parses as an int is stored with SetInt and any
	/// other with SetString. An argument without '=' throws.
	/// </summary>
	protected static void Abrir(params string[] prefs)
	{
		foreach (string p in prefs)
		{
			string[] kv = p.Split('=');
			if (int.TryParse(kv[1], out int n)) PlayerPrefs.SetInt(kv[0], n); else PlayerPrefs.SetString(kv[0], kv[1]);
		}
		Escena.Iniciar();
	}

	protected static void Run(params string[] lineas) { foreach (string l in lineas) Anfitrion.Ejecutar(l); }

	protected static T Uno<T>() where T : Component { return Motor.Objetos.SelectMany(g => g.GetComponents<T>()).First(); }

	protected static GameObject Obj(string nombre) { return Motor.Objetos.First(g => g.name == nombre); }

	protected static string Texto(string nombre) { return Obj(nombre).GetComponent<UnityEngine.UI.Text>().text; }
}
