// Stand-in for the Unity engine: the player loop the host drives (scene load, messages, frames, Instantiate, Destroy, Time).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The host builds a scene with Cargar(), every field set, then Arrancar() wakes and starts it as Unity's
	/// scene load does; Frame() runs one frame. ConstruirEscena builds the scene that LoadScene asks for.
	/// </summary>
	public static class Motor
	{
		/// <summary>
		/// Every frame lasts exactly this much game time before timeScale, unlike Unity, whose
		/// deltaTime follows real frame time.
		/// </summary>
		const float Paso = 1f / 60f;
		public static Action<string> ConstruirEscena;
		internal static readonly List<GameObject> escena = new List<GameObject>();
		internal static readonly List<Coroutine> rutinas = new List<Coroutine>();
		static readonly List<Object> pendientes = new List<Object>();
		static readonly Dictionary<(Type, string), MethodInfo> mensajes = new Dictionary<(Type, string), MethodInfo>();
		internal static bool cargando, clonando;
		internal static string escenaPendiente;

		public static IEnumerable<GameObject> Objetos { get { return escena.ToArray(); } }

		public static void Cargar() { cargando = true; }

		public static void Arrancar()
		{
			cargando = false;
			foreach (GameObject g in escena.ToArray())
				if (!g.destruido && g.activeInHierarchy)
					foreach (Component c in g.componentes.ToArray())
						if (!c.despierto && g.activeInHierarchy) Despertar(c);
			Iniciar();
		}

		/// <summary>Keeps an object and its children out of the scene, as a prefab asset is.</summary>
		public static GameObject Prefab(GameObject g)
		{
			escena.Remove(g);
			g.enEscena = false;
			foreach (Transform h in g.transform.hijos) Prefab(h.gameObject);
			return g;
		}

		public static void Reiniciar()
		{
			foreach (GameObject g in escena.ToArray()) DestruirYa(g);
			escena.Clear();
			rutinas.Clear();
			pendientes.Clear();
			escenaPendiente = null;
			cargando = false;
			Time.Reiniciar();
			Input.Limpiar();
			TouchControlsKit.InputManager.Limpiar();
			Application.salido = false;
		}

		public static void Frame()
		{
			Time.Avanzar(Paso);
			Input.Avanzar();
			Iniciar();
			// Runs once per frame, while Unity runs FixedUpdate zero or more times per frame on
			// its own fixed timestep.
			Llamar("FixedUpdate");
			Llamar("Update");
			foreach (GameObject g in escena.ToArray())
				if (!g.destruido && g.activeInHierarchy)
					foreach (Component c in g.componentes.ToArray())
						if (c is ParticleSystem p) p.Correr(Time.deltaTime);
			Rutinas(false);
			Rutinas(true);
			Barrer();
			// The requested scene replaces the old one at the end of this same frame, while Unity
			// finishes LoadScene in the next frame. Roots marked conservar survive, as
			// DontDestroyOnLoad objects do in Unity.
			if (escenaPendiente != null)
			{
				string nombre = escenaPendiente;
				escenaPendiente = null;
				foreach (GameObject g in escena.ToArray())
					if (!g.transform.root.gameObject.conservar) DestruirYa(g);
				if (ConstruirEscena == null) Debug.LogError("Scene '" + nombre + "' couldn't be loaded");
				else ConstruirEscena(nombre);
			}
		}

		/// <summary>Start, once, for every enabled behaviour before its first Update.</summary>
		static void Iniciar()
		{
			for (bool otra = true; otra;)
			{
				otra = false;
				foreach (MonoBehaviour m in Activos())
					if (!m.iniciado && m.enabled) { m.iniciado = true; otra = true; Enviar(m, "Start", null); }
			}
		}

		static List<MonoBehaviour> Activos()
		{
			List<MonoBehaviour> l = new List<MonoBehaviour>();
			foreach (GameObject g in escena.ToArray())
				if (!g.destruido && g.activeInHierarchy)
					foreach (Component c in g.componentes)
						if (c is MonoBehaviour m && m.despierto && !m.quitado) l.Add(m);
			return l;
		}

		static void Llamar(string mensaje)
		{
			foreach (MonoBehaviour m in Activos())
				if (m.iniciado && m.enabled && !m.Muerto && m.gameObject.activeInHierarchy) Enviar(m, mensaje, null);
		}

		static void Rutinas(bool finDeCuadro)
		{
			foreach (Coroutine c in rutinas.ToArray())
			{
				if (!c.duenio || !c.duenio.gameObject.activeInHierarchy) c.terminada = true;
				else if (c.Lista(finDeCuadro)) c.Avanzar();
			}
			rutinas.RemoveAll(c => c.terminada);
		}

		internal static void Parar(MonoBehaviour m)
		{
			foreach (Coroutine c in rutinas) if (c.duenio == (object)m) c.terminada = true;
		}

		internal static void Registrar(GameObject g)
		{
			if (clonando) return;
			g.enEscena = true;
			escena.Add(g);
		}

		internal static void Despertar(Component c)
		{
			c.despierto = true;
			if (c is MonoBehaviour m)
			{
				Enviar(m, "Awake", null);
				if (m.enabled && !m.Muerto && m.gameObject.activeInHierarchy) Enviar(m, "OnEnable", null);
			}
			else c.AlActivar();
		}

		internal static void Activar(GameObject g)
		{
			foreach (Component c in g.componentes.ToArray())
			{
				if (!g.activeInHierarchy) return;
				if (!c.despierto) Despertar(c);
				else if (c is MonoBehaviour m) { if (m.enabled) Enviar(m, "OnEnable", null); }
				else c.AlActivar();
			}
			foreach (Transform h in g.transform.hijos.ToArray())
				if (h.gameObject.activeInHierarchy) Activar(h.gameObject);
		}

		internal static void Desactivar(GameObject g)
		{
			foreach (Component c in g.componentes.ToArray())
				if (c is MonoBehaviour m && m.despierto)
				{
					Parar(m);
					if (m.enabled) Enviar(m, "OnDisable", null);
				}
			foreach (Transform h in g.transform.hijos.ToArray())
				if (h.gameObject.activeSelf) Desactivar(h.gameObject);
		}

		/// <summary>Finds a message by name on the class or its bases (most derived first), public or private.</summary>
		internal static void Enviar(MonoBehaviour m, string nombre, object valor)
		{
			Type t = m.GetType();
			if (!mensajes.TryGetValue((t, nombre), out MethodInfo mi))
			{
				for (Type b = t; mi == null && b != typeof(MonoBehaviour) && b != null; b = b.BaseType)
					foreach (MethodInfo x in b.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
						if (x.Name == nombre && x.GetParameters().Length <= 1) { mi = x; break; }
				mensajes[(t, nombre)] = mi;
			}
			if (mi == null) return;
			try { mi.Invoke(m, mi.GetParameters().Length == 1 ? new[] { valor } : null); }
			catch (TargetInvocationException e) { Fallo(e.InnerException); }
		}

		internal static void Fallo(Exception e)
		{
			Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		internal static void Destruir(Object o)
		{
			if ((object)o != null && !pendientes.Contains(o)) pendientes.Add(o);
		}

		static void Barrer()
		{
			while (pendientes.Count > 0)
			{
				Object o = pendientes[0];
				pendientes.RemoveAt(0);
				if (o is GameObject g) DestruirYa(g);
				else if (o is Component c && !c.Muerto)
				{
					if (c is MonoBehaviour m) Retirar(m, c.gameObject.activeInHierarchy);
					c.quitado = true;
					c.gameObject.componentes.Remove(c);
				}
			}
		}

		static void DestruirYa(GameObject g)
		{
			if (g.destruido) return;
			bool activo = g.activeInHierarchy && g.enEscena;
			foreach (Component c in g.componentes.ToArray())
				if (c is MonoBehaviour m) Retirar(m, activo);
			foreach (Transform h in g.transform.hijos.ToArray()) DestruirYa(h.gameObject);
			g.destruido = true;
			escena.Remove(g);
			if (g.transform.parent != null) g.transform.parent.hijos.Remove(g.transform);
		}

		static void Retirar(MonoBehaviour m, bool activo)
		{
			Parar(m);
			if (!m.despierto) return;
			if (activo && m.enabled) Enviar(m, "OnDisable", null);
			Enviar(m, "OnDestroy", null);
		}

		/// <summary>Copies an object with its children and its components' fields; references into the original point into the copy.</summary>
		internal static Object Clonar(Object original, Vector3? pos, Quaternion? rot)
		{
			GameObject fuente = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> mapa = new Dictionary<Object, Object>();
			clonando = true;
			GameObject copia;
			try { copia = CopiarArbol(fuente, mapa); }
			finally { clonando = false; }
			foreach (KeyValuePair<Object, Object> par in mapa)
				if (par.Key is Component c && !(c is Transform)) CopiarCampos(c, (Component)par.Value, mapa);
			copia.name = fuente.name + "(Clone)";
			copia.transform.position = pos ?? fuente.transform.position;
			copia.transform.rotation = rot ?? fuente.transform.rotation;
			Meter(copia);
			if (copia.activeInHierarchy && !cargando) Activar(copia);
			return original is GameObject ? copia : mapa[original];
		}

		static void Meter(GameObject g)
		{
			g.enEscena = true;
			escena.Add(g);
			foreach (Transform h in g.transform.hijos) Meter(h.gameObject);
		}

		static GameObject CopiarArbol(GameObject g, Dictionary<Object, Object> mapa)
		{
			GameObject n = new GameObject(g.name, g.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
			n.tag = g.tag;
			n.layer = g.layer;
			n.activo = g.activo;
			mapa[g] = n;
			mapa[g.transform] = n.transform;
			n.transform.localPosition = g.transform.localPosition;
			n.transform.localRotation = g.transform.localRotation;
			n.transform.localScale = g.transform.localScale;
			foreach (Component c in g.componentes)
				if (!(c is Transform) && !c.quitado) mapa[c] = n.AddComponent(c.GetType());
			foreach (Transform h in g.transform.hijos)
				CopiarArbol(h.gameObject, mapa).transform.SetParent(n.transform, false);
			return n;
		}

		static void CopiarCampos(Component de, Component a, Dictionary<Object, Object> mapa)
		{
			if (de is Behaviour b) ((Behaviour)a).habilitado = b.enabled;
			// Copies every public field, and private ones too for types in Motor's assembly,
			// whereas Unity's Instantiate copies only serialized fields. Arrays are cloned; other
			// references are shared unless they point into the copied tree.
			for (Type t = de.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (f.IsPublic || t.Assembly == typeof(Motor).Assembly)
						f.SetValue(a, Mapear(f.GetValue(de), mapa));
		}

		static object Mapear(object v, Dictionary<Object, Object> mapa)
		{
			if (v is Object o && mapa.TryGetValue(o, out Object m)) return m;
			if (v is Array arr)
			{
				Array n = (Array)arr.Clone();
				for (int i = 0; i < n.Length; i++) n.SetValue(Mapear(n.GetValue(i), mapa), i);
				return n;
			}
			return v;
		}
	}

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
		internal static int frameCount;
		internal static void Avanzar(float paso)
		{
			frameCount++;
			deltaTime = paso * timeScale;
			time += deltaTime;
		}
		internal static void Reiniciar() { time = 0; deltaTime = 0; timeScale = 1; frameCount = 0; }
	}
}
