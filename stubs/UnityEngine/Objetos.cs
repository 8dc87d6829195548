// Stand-in for the Unity engine: objects, components, behaviours, transforms and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string nombre = "";
		internal bool destruido;
		public virtual string name { get { return nombre; } set { nombre = value; } }

		internal virtual bool Muerto { get { return destruido; } }

		public static bool operator ==(Object a, Object b)
		{
			bool an = (object)a == null || a.Muerto, bn = (object)b == null || b.Muerto;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return (object)o != null && !o.Muerto; }
		public override bool Equals(object o) { return o is Object u ? this == u : (o == null && Muerto); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static void Destroy(Object o) { Motor.Destruir(o); }
		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject g in Motor.Objetos)
				if (g.activeInHierarchy && g.GetComponent(typeof(T)) is T c) return c;
			return null;
		}
		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o as GameObject ?? (o as Component)?.gameObject;
			if ((object)go != null) go.transform.root.gameObject.conservar = true;
		}

		public static T Instantiate<T>(T original) where T : Object { return (T)Motor.Clonar(original, null, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Motor.Clonar(original, position, rotation); }
	}

	public sealed class GameObject : Object
	{
		internal List<Component> componentes = new List<Component>();
		internal bool activo = true, enEscena, conservar;
		Transform trans;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			trans = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
			trans.gameObject = this;
			componentes.Add(trans);
			Motor.Registrar(this);
			foreach (Type t in components)
				if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
		}

		public Transform transform { get { return trans; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activo; } }
		public bool activeInHierarchy { get { return activo && (trans.parent == null || trans.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (activo == value) return;
			bool antes = activeInHierarchy;
			activo = value;
			if (enEscena && !Motor.cargando)
			{
				if (!antes && activeInHierarchy) Motor.Activar(this);
				else if (antes && !activeInHierarchy) Motor.Desactivar(this);
			}
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type t)
		{
			foreach (Component c in componentes) if (t.IsInstanceOfType(c) && !c.quitado) return c;
			return null;
		}
		public T[] GetComponents<T>() { return componentes.FindAll(c => c is T && !c.quitado).ConvertAll(c => (T)(object)c).ToArray(); }
		/// <summary>
		/// The object itself is searched even when inactive, since only the children are checked
		/// for activity. Unity's form without includeInactive returns a component only from an
		/// active object.
		/// </summary>
		public T GetComponentInChildren<T>() { return (T)(object)EnHijos(typeof(T), true); }
		Component EnHijos(Type t, bool raiz)
		{
			if (!raiz && !activo) return null;
			Component c = GetComponent(t);
			if (c != null) return c;
			foreach (Transform h in trans.hijos)
			{
				c = h.gameObject.EnHijos(t, false);
				if (c != null) return c;
			}
			return null;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type t)
		{
			Component c = (Component)Activator.CreateInstance(t, true);
			c.gameObject = this;
			componentes.Add(c);
			if (enEscena && !Motor.cargando && activeInHierarchy) Motor.Despertar(c);
			return c;
		}
		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in componentes.ToArray())
				if (c is MonoBehaviour m) Motor.Enviar(m, methodName, value);
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject g in Motor.escena)
				if (g.name == name && !g.destruido && g.activeInHierarchy) return g;
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool despierto, iniciado, quitado;
		public GameObject gameObject { get { return go; } internal set { go = value; } }
		internal override bool Muerto { get { return destruido || quitado || ((object)go != null && go.destruido); } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public override string name { get { return (object)go == null ? base.name : go.name; } set { if ((object)go == null) base.name = value; else go.name = value; } }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
		public void SendMessage(string methodName) { go.SendMessage(methodName, null); }
		internal virtual void AlActivar() { }
	}

	public class Behaviour : Component
	{
		internal bool habilitado = true;
		public bool enabled
		{
			get { return habilitado; }
			set
			{
				if (habilitado == value) return;
				habilitado = value;
				if (this is MonoBehaviour m && despierto && !Motor.cargando && go.enEscena && go.activeInHierarchy)
					Motor.Enviar(m, value ? "OnEnable" : "OnDisable", null);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + go.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine(this, routine);
			Motor.rutinas.Add(c);
			c.Avanzar();
			return c;
		}
		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.terminada = true; }
		public static void print(object message) { Debug.Log(message); }
	}

	public enum Space { World, Self }

	public class Transform : Component
	{
		internal List<Transform> hijos = new List<Transform>();
		Transform padre;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return padre; } set { SetParent(value); } }
		public Transform root { get { return padre == null ? this : padre.root; } }
		public void SetParent(Transform p, bool worldPositionStays = true)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			if (padre != null) padre.hijos.Remove(this);
			padre = p;
			if (p != null) p.hijos.Add(this);
			if (worldPositionStays) { position = pos; rotation = rot; }
		}

		public Vector3 lossyScale { get { return padre == null ? localScale : Vector3.Scale(padre.lossyScale, localScale); } }
		public Vector3 position
		{
			get { return padre == null ? localPosition : padre.position + padre.rotation * Vector3.Scale(padre.lossyScale, localPosition); }
			set
			{
				if (padre == null) { localPosition = value; return; }
				Vector3 e = padre.lossyScale, l = Quaternion.Inverse(padre.rotation) * (value - padre.position);
				localPosition = new Vector3(e.x == 0 ? 0 : l.x / e.x, e.y == 0 ? 0 : l.y / e.y, e.z == 0 ? 0 : l.z / e.z);
			}
		}
		public Quaternion rotation
		{
			get { return padre == null ? localRotation : padre.rotation * localRotation; }
			set { localRotation = padre == null ? value : Quaternion.Inverse(padre.rotation) * value; }
		}
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public void Translate(Vector3 translation, Space relativeTo = Space.Self)
		{
			position += relativeTo == Space.Self ? rotation * translation : translation;
		}
		public void Translate(float x, float y, float z, Space relativeTo = Space.Self) { Translate(new Vector3(x, y, z), relativeTo); }
		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo = Space.Self)
		{
			Quaternion q = Quaternion.Euler(xAngle, yAngle, zAngle);
			if (relativeTo == Space.Self) localRotation = localRotation * q;
			else rotation = q * rotation;
		}
	}

	public class RectTransform : Transform { }

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float segundos;
		public WaitForSeconds(float seconds) { segundos = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour duenio;
		IEnumerator rutina;
		internal bool terminada, alFinal;
		internal float hasta;
		internal int cuadro;
		Coroutine esperada;

		internal Coroutine(MonoBehaviour m, IEnumerator r) { duenio = m; rutina = r; }

		internal bool Lista(bool finDeCuadro)
		{
			if (terminada || alFinal != finDeCuadro) return false;
			if (esperada != null) return esperada.terminada;
			return finDeCuadro || (Time.frameCount > cuadro && Time.time >= hasta);
		}

		internal void Avanzar()
		{
			bool sigue;
			try { sigue = rutina.MoveNext(); }
			catch (Exception e) { Motor.Fallo(e); sigue = false; }
			if (!sigue) { terminada = true; return; }
			object y = rutina.Current;
			cuadro = Time.frameCount;
			hasta = y is WaitForSeconds w ? Time.time + w.segundos : 0;
			alFinal = y is WaitForEndOfFrame;
			esperada = y as Coroutine;
		}
	}

	/// <summary>
	/// The header text is dropped here, while Unity's HeaderAttribute keeps it in its header field.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	/// <summary>
	/// The height is dropped here, while Unity's SpaceAttribute keeps it in its height field.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
	/// <summary>
	/// The type is dropped and AddComponent adds nothing for it, while Unity also adds the required
	/// component when a component declaring this attribute is added.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}
