// Stand-in for the Unity engine: Debug, PlayerPrefs, Resources, Input, Screen, Application and SceneManager.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("ERROR: " + message); }
		/// <summary>
		/// Draws nothing, while Unity draws the ray in the editor's Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	/// <summary>Kept in memory; the host loads and saves them to a file, as Unity keeps them between launches.</summary>
	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, object> datos = new SortedDictionary<string, object>(StringComparer.Ordinal);

		public static int GetInt(string key, int defaultValue = 0) { return datos.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return datos.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetInt(string key, int value) { datos[key] = value; }
		public static void SetString(string key, string value) { datos[key] = value; }
		public static void DeleteAll() { datos.Clear(); }

		public static IEnumerable<string> Lineas() { return datos.Select(p => p.Key + "=" + p.Value); }

		public static void Cargar(string archivo)
		{
			if (!File.Exists(archivo)) return;
			foreach (string l in File.ReadAllLines(archivo))
			{
				string[] p = l.Split('\t');
				if (p.Length == 3) datos[p[0]] = p[1] == "i" ? int.Parse(p[2]) : p[2];
			}
		}

		public static void Guardar(string archivo)
		{
			File.WriteAllLines(archivo, datos.Select(p => p.Key + "\t" + (p.Value is int ? "i" : "s") + "\t" + p.Value));
		}
	}

	public class TextAsset : Object
	{
		public string text { get; }
		public TextAsset(string text) { this.text = text; }
	}

	/// <summary>TextAssets come from the files under Resources beside the build; other assets from what the host registers.</summary>
	public static class Resources
	{
		static readonly Dictionary<string, Object> registrados = new Dictionary<string, Object>();

		public static void Registrar(string path, Object asset) { registrados[path] = asset; }

		public static T Load<T>(string path) where T : Object { return Load(path) as T; }
		public static Object Load(string path)
		{
			if (registrados.TryGetValue(path, out Object o)) return o;
			string carpeta = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
			if (!Directory.Exists(carpeta)) return null;
			string archivo = Directory.GetFiles(carpeta, Path.GetFileName(path) + ".*").FirstOrDefault();
			return archivo == null ? null : new TextAsset(File.ReadAllText(archivo)) { name = Path.GetFileName(path) };
		}
	}

	/// <summary>
	/// Numbered in order from zero, so the integer values differ from Unity's, where Space is 32
	/// and A is 97.
	/// </summary>
	public enum KeyCode { None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Space, Return, Escape }
	/// <summary>
	/// Only two phases, so Ended is 1 here. Unity also has Moved, Stationary and Canceled, and
	/// numbers Ended 3.
	/// </summary>
	public enum TouchPhase { Began, Ended }
	public struct Touch
	{
		public TouchPhase phase;
	}

	/// <summary>What the host sets now is what the game reads in the next frame.</summary>
	public static class Input
	{
		static HashSet<KeyCode> abajo = new HashSet<KeyCode>(), arriba = new HashSet<KeyCode>();
		static HashSet<KeyCode> sigAbajo = new HashSet<KeyCode>(), sigArriba = new HashSet<KeyCode>();
		static List<Touch> toques = new List<Touch>(), sigToques = new List<Touch>();

		public static void Pulsar(KeyCode k) { sigAbajo.Add(k); sigArriba.Add(k); }
		public static void Tocar(Touch t) { sigToques.Add(t); }

		internal static void Avanzar()
		{
			(abajo, sigAbajo) = (sigAbajo, abajo);
			(arriba, sigArriba) = (sigArriba, arriba);
			(toques, sigToques) = (sigToques, toques);
			sigAbajo.Clear(); sigArriba.Clear(); sigToques.Clear();
		}
		internal static void Limpiar() { abajo.Clear(); arriba.Clear(); toques.Clear(); sigAbajo.Clear(); sigArriba.Clear(); sigToques.Clear(); }

		public static bool GetKeyDown(KeyCode key) { return abajo.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return arriba.Contains(key); }
		public static int touchCount { get { return toques.Count; } }
		public static Touch GetTouch(int index) { return toques[index]; }
	}

	public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

	public static class Screen
	{
		public static int width = 1280, height = 720, sleepTimeout = SleepTimeout.SystemSetting;
	}

	public enum RuntimePlatform { WindowsPlayer, Android }

	public static class Application
	{
		/// <summary>
		/// Fixed to Android, while Unity reports the platform the player runs on.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static int targetFrameRate = -1;
		internal static bool salido;
		public static bool Salido { get { return salido; } }
		public static string UltimaURL;
		/// <summary>
		/// Only sets a flag and logs, while Unity closes the player.
		/// </summary>
		public static void Quit() { salido = true; Debug.Log("Application.Quit"); }
		public static void OpenURL(string url) { UltimaURL = url; Debug.Log("OpenURL: " + url); }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>At the end of the frame the scene's objects go (but those kept by DontDestroyOnLoad) and the host builds the named scene.</summary>
		public static void LoadScene(string sceneName) { Motor.escenaPendiente = sceneName; }
	}
}
