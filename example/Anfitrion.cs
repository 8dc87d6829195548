// The example host: plays Unity's part for the scene PlayFast, turning typed commands into clicks, input, contacts and frames.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using TouchControlsKit;
using UnityEngine;
using UnityEngine.UI;

public static class Anfitrion
{
	public static void Main(string[] args)
	{
		string archivo = args.Length > 0 ? args[0] : "prefs.txt";
		PlayerPrefs.Cargar(archivo);
		Escena.Iniciar();
		PlayerPrefs.Guardar(archivo);
		string linea;
		while (!Application.Salido && (linea = Console.ReadLine()) != null && linea.Trim() != "quit")
		{
			try { Ejecutar(linea); }
			catch (Exception e) { Console.WriteLine("? " + e.Message); }
			PlayerPrefs.Guardar(archivo);
		}
	}

	/// <summary>Runs one command line as the player's screen, keys and touches would.</summary>
	public static void Ejecutar(string linea)
	{
		string[] p = linea.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (p.Length == 0) return;
		switch (p[0])
		{
			case "click": Pulsar(p[1], p[2], p.Length > 3 ? p[3] : null); break;
			case "dpad": Motor.Objetos.SelectMany(g => g.GetComponents<DPadBase>()).First().horizontal = float.Parse(p[1], CultureInfo.InvariantCulture); break;
			case "press": InputManager.Pulsar(p[1]); break;
			case "key": Input.Pulsar((KeyCode)Enum.Parse(typeof(KeyCode), p[1])); break;
			case "touch": Tocar(Buscar(p[1]), p[2]); break;
			case "seen": Buscar(p[1]).SendMessage("OnBecameVisible"); break;
			case "unseen": Buscar(p[1]).SendMessage("OnBecameInvisible"); break;
			case "frames": for (int i = int.Parse(p[1]); i > 0 && !Application.Salido; i--) Motor.Frame(); break;
			case "show": Mostrar(); break;
			case "pools": foreach (string l in PoolManager.Fuera()) Console.WriteLine(l); break;
			case "prefs": foreach (string l in PlayerPrefs.Lineas()) Console.WriteLine(l); break;
			default: Console.WriteLine("? " + p[0]); break;
		}
	}

	/// <summary>An active object by name, or the object of the first component of that type.</summary>
	public static GameObject Buscar(string nombre)
	{
		GameObject g = GameObject.Find(nombre);
		if (g) return g;
		foreach (GameObject o in Motor.Objetos)
			if (o.GetComponents<Component>().Any(c => c.GetType().Name == nombre)) return o;
		throw new ArgumentException("no object " + nombre);
	}

	/// <summary>A press of the UI button wired to that public method.</summary>
	static void Pulsar(string quien, string metodo, string arg)
	{
		foreach (MonoBehaviour m in Buscar(quien).GetComponents<MonoBehaviour>())
		{
			MethodInfo mi = m.GetType().GetMethods().FirstOrDefault(x => x.Name == metodo && x.GetParameters().Length == (arg == null ? 0 : 1));
			if (mi == null) continue;
			object[] a = arg == null ? null : new[] { Convert.ChangeType(arg, mi.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
			mi.Invoke(m, a);
			return;
		}
		throw new ArgumentException("no button for " + metodo);
	}

	/// <summary>A contact: a collider with that tag, at the object's place, enters its trigger; an object whose colliders are all off feels nothing.</summary>
	public static void Tocar(GameObject g, string tag)
	{
		Collider[] propios = g.GetComponents<Collider>();
		if (propios.Length > 0 && propios.All(c => !c.enabled)) return;
		GameObject otro = Motor.Prefab(new GameObject(tag, typeof(BoxCollider), typeof(MeshRenderer)));
		otro.tag = tag;
		otro.transform.position = g.transform.position;
		g.SendMessage("OnTriggerEnter", otro.GetComponent<BoxCollider>());
	}

	static void Mostrar()
	{
		foreach (GameObject g in Motor.Objetos)
			if (g.activeInHierarchy && g.GetComponent<Text>() is Text t && t.enabled) Console.WriteLine(g.name + ": " + t.text);
		GestorLandia gl = Motor.Objetos.Select(g => g.GetComponent<GestorLandia>()).FirstOrDefault(c => c);
		if (gl) Console.WriteLine("on: " + string.Join(" ", Escena.Paneles.Where(n => ((GameObject)typeof(GestorLandia).GetField(n).GetValue(gl)).activeInHierarchy)));
	}
}
