/*
 * Checks small scene props and effects, mostly built outside a level. Pon sets a component's
 * fields while its object is inactive, so anything the component does on activation sees the test
 * values. Sacar takes objects from the pool, and Toca fakes a trigger hit from a new prefab with a
 * chosen tag and name. Most checks read positions after Run advances frames and compare them with
 * Cerca, which allows an error under 0.01.
 */
using System;
using System.Linq;
using TouchControlsKit;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class PropsTests : Base
{
	static readonly Vector3 V = new Vector3(1, 2, 3);

	/// <summary>The prop T that g holds, or one added to a new object, with its fields set while it is off.</summary>
	static T Pon<T>(GameObject g, Action<T> f) where T : Component
	{
		// A new object gets a Rigidbody and a BoxCollider; TestJump's jump, for example, is read
		// back from that Rigidbody.
		g = g ?? new GameObject(typeof(T).Name, typeof(Rigidbody), typeof(BoxCollider));
		g.SetActive(false);
		// A prop the pooled prefab already carries is found and edited rather than added a second
		// time.
		T c = g.GetComponentInChildren<T>() ?? g.AddComponent<T>();
		f(c);
		g.SetActive(true);
		return c;
	}

	static GameObject Sacar(string prefab) { return PoolManager.Spawn(prefab, Vector3.zero).gameObject; }

	static void Cerca(Vector3 a, Vector3 b) { Assert.True((a - b).magnitude < .01f, a + " " + b); }

	static void Toca(GameObject g, string tag, string nombre)
	{
		GameObject o = Motor.Prefab(new GameObject(nombre, typeof(BoxCollider)));
		o.tag = tag;
		// SendMessage calls OnTriggerEnter directly with the collider, with no physics step.
		g.SendMessage("OnTriggerEnter", o.GetComponent<BoxCollider>());
	}

	[Fact]
	public void MunicionSumaDiez()
	{
		Abrir("Mongoladas=5");
		// Starting from 5 shots, the Mongoladas pickup adds 10, and both labels then show 15.
		Run("frames 1", "touch Jugador Mongoladas", "frames 1");
		Assert.Equal(15, Uno<CtrlJuga>().disparos);
		Assert.Equal("15", Texto("show1"));
		Assert.Equal("15", Texto("show2"));
	}

	[Fact]
	public void RegaloCaeDesbloqueaYCartelVuelve()
	{
		Abrir();
		GameObject r = Obj("Regalo");
		Transform u = Obj("Unlock").transform;
		// A touch before the gift has fallen unlocks nothing. Once the gift rests near (3, 27,
		// -46.8), kinematic with its collider on, a touch adds one to Marcos and destroys it.
		Run("frames 1", "touch Regalo Player");
		Assert.Equal(0, PlayerPrefs.GetInt("Marcos"));
		r.transform.position = new Vector3(3, 20, 0);
		Run("frames 1");
		Cerca(new Vector3(3, 27, -46.8f), r.transform.position);
		Assert.True(r.GetComponent<Rigidbody>().isKinematic && r.GetComponent<BoxCollider>().enabled);
		Run("touch Regalo Player", "frames 1");
		Assert.Equal(1, PlayerPrefs.GetInt("Marcos"));
		Assert.False(r);
		Assert.Equal(229.5f, u.localPosition.y);
		Assert.Contains(Motor.Objetos, g => g.name == "Explosion(Clone)");
		// The Unlock banner holds at y 229.5 through 100 frames and is back at 300 after 30 more.
		Run("frames 100");
		Assert.Equal(229.5f, u.localPosition.y);
		Run("frames 30");
		Assert.Equal(300, u.localPosition.y);
	}

	[Fact]
	public void EfectosSeAcaban()
	{
		Abrir();
		Run("frames 1");
		GameObject a = PoolManager.Spawn("partis", V).gameObject, b = PoolManager.Spawn("partisSpawn", V).gameObject, c = PoolManager.Spawn("chispas", V).gameObject;
		// partisSpawn is spawned at y 2 but is already at 2.5.
		Assert.Equal(2.5f, b.transform.position.y);
		MeshRenderer m = c.GetComponent<MeshRenderer>();
		// Stop hides the renderer and halts the particles, Play restores both, and a second Stop
		// deactivates the object within one frame.
		c.SendMessage("Stop");
		Assert.False(m.enabled || c.GetComponent<ParticleSystem>().isPlaying);
		c.SendMessage("Play");
		Assert.True(m.enabled && c.GetComponent<ParticleSystem>().isPlaying);
		c.SendMessage("Stop");
		Run("frames 1");
		Assert.False(c.activeSelf);
		Run("frames 50");
		Assert.True(a && b.activeSelf);
		Run("frames 15");
		// 51 frames after spawning both effects are still there. By 66, partis is destroyed while
		// partisSpawn is only deactivated.
		Assert.False(a);
		Assert.False(b.activeSelf);
	}

	[Fact]
	public void RedentorYPoolItemReciclan()
	{
		Abrir();
		GameObject t = PoolManager.Spawn("partisSpawn", V).gameObject, red = new GameObject("R", typeof(Redentor));
		// Under tag Pisable nothing happens. Under tag Anulador with the name partisSpawn, the
		// active partisSpawn object t is deactivated.
		Toca(red, "Pisable", "partisSpawn");
		Assert.True(t.activeSelf);
		Toca(red, "Anulador", "partisSpawn");
		Assert.False(t.activeSelf);
		GameObject pre = Motor.Prefab(new GameObject("Caja", typeof(Rigidbody), typeof(PoolItemCustom)));
		// The item is set up with Lava, and a Lava touch deactivates it. A Player touch leaves it
		// active until GestorLandia.leveando is true.
		pre.GetComponent<PoolItemCustom>().name = "Lava";
		GameObject i = PoolManager.Spawn(pre, V).gameObject;
		Anfitrion.Tocar(i, "Player");
		Assert.True(i.activeSelf);
		Anfitrion.Tocar(i, "Lava");
		Assert.False(i.activeSelf);
		i = PoolManager.Spawn(pre, V).gameObject;
		GestorLandia.leveando = true;
		Anfitrion.Tocar(i, "Player");
		Assert.False(i.activeSelf);
	}

	[Fact]
	public void PropsSeMueven()
	{
		Abrir();
		// Rotations are checked by where V lands, because two quaternions can differ in sign and
		// still describe the same turn.
		Quaternion q = Quaternion.Euler(0, 90, 0), z = Quaternion.Euler(0, 0, 90);
		var sx = Pon<SwitchX>(Sacar("ZonaZigz"), s => { s.distancia = 4; s.posx = 1; });
		var sy = Pon<SwithenY>(Sacar("ZonaAsce"), s => s.transform.position = new Vector3(0, 28, 0));
		var sc = Pon<ScaleTest>(Sacar("Deco4"), s => { });
		var bat = Pon<RotaBat>(Sacar("Deco1"), s => { s.rotateself = 90; s.transform.rotation = q; });
		var tor = Pon<RotateTor>(Sacar("Deco2"), s => { s.rotateself = 90; s.transform.rotation = q; });
		var box = Pon<RptateBox>(Sacar("CuboSorpresa"), s => s.rotateself = 90);
		var mu = Pon<Miueve>(Sacar("Deco3"), s => { s.Velocidad = 3; s.transform.rotation = z; });
		var zo = Pon<ZoomIt>(null, s => { });
		var bu = Pon<bullet>(PoolManager.Spawn(Resources.Load<GameObject>("Disparos/Bola"), V).gameObject, s => { s.velocity = 2; s.transform.rotation = q; });
		var bu2 = Pon<bullet>(PoolManager.Spawn(Resources.Load<GameObject>("Disparos/Thor"), V).gameObject, s => s.destronOnCollision = true);
		Pon<Reglao>(null, s => s.projectile = Motor.Prefab(new GameObject("Proy")));
		var tj = Pon<TestJump>(null, s => s.PwSalto = 5);
		var ts = Pon<TestSound>(null, s => s.boton = new GameObject("B", typeof(Button)).GetComponent<Button>());
		var se = Uno<CameraSmoothFollow>();
		se.enabled = true;
		Obj("Jugador").transform.position = new Vector3(4, 27.78f, -46.5f);
		Input.Tocar(new Touch { phase = TouchPhase.Began });
		Input.Tocar(new Touch { phase = TouchPhase.Ended });
		Input.Pulsar(KeyCode.A);
		Run("dpad 1", "frames 15");
		// After 15 frames, ScaleTest's x scale is between 0.4 and 0.9.
		Assert.InRange(sc.transform.localScale.x, .4f, .9f);
		Run("frames 45");
		Cerca(new Vector3(1, .5f, 2), sx.transform.position);
		Assert.InRange(sy.transform.position.y, 28.01f, 30);
		Assert.False(sy.GetComponent<BoxCollider>().enabled);
		// SwithenY rose above 28 with its collider off, and reactivating it sends it back to y 28.
		sy.gameObject.SetActive(false);
		sy.gameObject.SetActive(true);
		Assert.Equal(28, sy.transform.position.y);
		// Over 60 frames, RotaBat turns 90 degrees about its own z (q * z) and RotateTor about
		// world z (z * q). RptateBox, starting unrotated, ends at q.
		Cerca(q * z * V, bat.transform.rotation * V);
		Cerca(z * q * V, tor.transform.rotation * V);
		Cerca(q * V, box.transform.rotation * V);
		// Miueve starts at the origin and moves 3 units along its local up; z turns that up into
		// -x.
		Cerca(z * new Vector3(0, 3, 0), mu.transform.position);
		Assert.InRange(se.transform.position.x, 3.5f, 4);
		zo.SendMessage("OnMouseDown");
		Assert.Equal(Vector3.one * 3, zo.transform.localScale);
		// The bullet's velocity setting of 2 becomes 120, sent along q's forward, which is +x.
		Cerca(new Vector3(120, 0, 0), bu.GetComponent<Rigidbody>().velocity);
		Assert.Single(Motor.Objetos, g => g.name == "Proy(Clone)");
		Assert.Equal(5, tj.GetComponent<Rigidbody>().velocity.y);
		// TestSound adds an EventTrigger to its button, and one click plays exactly one sound.
		Assert.NotNull(ts.boton.GetComponent<EventTrigger>());
		int n = AudioSource.Sonados;
		ts.boton.onClick.Invoke();
		Assert.Equal(n + 1, AudioSource.Sonados);
		// After a collision Bola is only deactivated, while Thor with destronOnCollision is
		// destroyed.
		bu.SendMessage("OnCollisionEnter");
		bu2.SendMessage("OnCollisionEnter");
		// Toggling Controles resets the d-pad, so horizontal reads 0 even though dpad 1 was never
		// released.
		Obj("Controles").SetActive(false);
		Obj("Controles").SetActive(true);
		Run("frames 1");
		Assert.False(bu.gameObject.activeSelf);
		Assert.False(bu2);
		Assert.Equal(0, Uno<DPadBase>().horizontal);
	}
}
