// Replacement for the pooling package (PoolManager, PoolItem) as the scripts call it: spawned items are reused once recycled.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the scene's pools, one for each prefab, named by the prefab's name. A prefab spawned that
/// the manager does not hold gets its own pool on its first Spawn.
/// </summary>
public class PoolManager : MonoBehaviour
{
	public GameObject[] prefabs;
	static PoolManager actual;
	readonly Dictionary<string, Pool> pools = new Dictionary<string, Pool>();

	class Pool
	{
		public GameObject prefab;
		public Transform raiz;
		public readonly List<PoolItem> items = new List<PoolItem>();
	}

	void Awake()
	{
		actual = this;
		foreach (GameObject p in prefabs) Crear(p);
	}

	Pool Crear(GameObject prefab)
	{
		Pool p = new Pool { prefab = prefab, raiz = new GameObject("Pool " + prefab.name).transform };
		p.raiz.SetParent(transform);
		pools[prefab.name] = p;
		return p;
	}

	public static PoolItem Spawn(string pool, Vector3 position) { return Spawn(pool, position, Quaternion.identity); }

	public static PoolItem Spawn(string pool, Vector3 position, Quaternion rotation)
	{
		if (!actual || pool == null || !actual.pools.TryGetValue(pool, out Pool p))
		{
			Debug.LogError("No pool named " + pool);
			return null;
		}
		return actual.Sacar(p, position, rotation);
	}

	public static PoolItem Spawn(GameObject prefab, Vector3 position)
	{
		if (!actual.pools.TryGetValue(prefab.name, out Pool p)) p = actual.Crear(prefab);
		return actual.Sacar(p, position, prefab.transform.rotation);
	}

	PoolItem Sacar(Pool p, Vector3 position, Quaternion rotation)
	{
		p.items.RemoveAll(i => !i);
		PoolItem item = p.items.Find(i => !i.gameObject.activeSelf);
		if (item == null)
		{
			bool activo = p.prefab.activeSelf;
			p.prefab.SetActive(false);
			GameObject g = Instantiate(p.prefab, position, rotation);
			p.prefab.SetActive(activo);
			item = g.GetComponent<PoolItem>() ?? g.AddComponent<PoolItem>();
			item.pool = p.prefab.name;
			g.transform.SetParent(p.raiz);
			p.items.Add(item);
		}
		item.transform.position = position;
		item.transform.rotation = rotation;
		item.gameObject.SetActive(true);
		item.SendMessage("Play");
		return item;
	}

	public static void ReciclePool(string pool)
	{
		if (actual && actual.pools.TryGetValue(pool, out Pool p)) Reciclar(p);
	}

	public static void RecicleAll()
	{
		if (!actual) return;
		foreach (Pool p in actual.pools.Values) Reciclar(p);
	}

	static void Reciclar(Pool p)
	{
		foreach (PoolItem i in p.items.ToArray())
			if (i && i.gameObject.activeSelf) i.Recycle();
	}

	/// <summary>How many items of each pool are out, for the host.</summary>
	public static IEnumerable<string> Fuera()
	{
		if (!actual) yield break;
		foreach (KeyValuePair<string, Pool> par in actual.pools)
			yield return par.Key + ": " + par.Value.items.FindAll(i => i && i.gameObject.activeSelf).Count;
	}

	internal static Transform Raiz(string pool) { return actual && actual.pools.TryGetValue(pool, out Pool p) ? p.raiz : null; }
}

public class PoolItem : MonoBehaviour
{
	public string pool;

	public virtual void Recycle()
	{
		SendMessage("Stop");
		gameObject.SetActive(false);
		ReParent();
	}

	public void ReParent()
	{
		Transform raiz = PoolManager.Raiz(pool);
		if (raiz) transform.SetParent(raiz);
	}

	public virtual void OnTriggerEnter(Collider other) { }
}
