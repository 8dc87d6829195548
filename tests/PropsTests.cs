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

	static T Pon<T>(Action<T> f) where T : Component
	{
		GameObject g = new GameObject(typeof(T).Name, typeof(Rigidbody), typeof(BoxCollider));
		g.SetActive(false);
		T c = g.AddComponent<T>();
		f(c);
		g.SetActive(true);
		return c;
	}

	static void Cerca(Vector3 a, Vector3 b) { Assert.True((a - b).magnitude < .01f, a + " " + b); }

	static void Toca(GameObject g, string tag, string nombre)
	{
		GameObject o = Motor.Prefab(new GameObject(nombre, typeof(BoxCollider)));
		o.tag = tag;
		g.SendMessage("OnTriggerEnter", o.GetComponent<BoxCollider>());
	}

	[Fact]
	public void MunicionSumaDiez()
	{
		Abrir("Mongoladas=5");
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
		Assert.Equal(2.5f, b.transform.position.y);
		MeshRenderer m = c.GetComponent<MeshRenderer>();
		c.SendMessage("Stop");
		Assert.False(m.enabled || c.GetComponent<ParticleSystem>().isPlaying);
		c.SendMessage("Play");
		Assert.True(m.enabled && c.GetComponent<ParticleSystem>().isPlaying);
		c.SendMessage("Stop");
		Run("frames 1");
		Assert.False(c.activeSelf);
		Assert.Same(c, PoolManager.Spawn("chispas", V).gameObject);
		Run("frames 50");
		Assert.True(a && b.activeSelf);
		Run("frames 15");
		Assert.False(a);
		Assert.False(b.activeSelf);
		Assert.Same(b, PoolManager.Spawn("partisSpawn", V).gameObject);
	}

	[Fact]
	public void RedentorYPoolItemReciclan()
	{
		Abrir();
		GameObject t = PoolManager.Spawn("partisSpawn", V).gameObject, red = new GameObject("R", typeof(Redentor));
		Toca(red, "Pisable", "partisSpawn");
		Assert.True(t.activeSelf);
		Toca(red, "Anulador", "partisSpawn");
		Assert.False(t.activeSelf);
		GameObject pre = Motor.Prefab(new GameObject("Caja", typeof(Rigidbody), typeof(PoolItemCustom)));
		pre.GetComponent<PoolItemCustom>().name = "Lava";
		GameObject i = PoolManager.Spawn(pre, V).gameObject;
		Anfitrion.Tocar(i, "Player");
		Assert.True(i.activeSelf);
		Anfitrion.Tocar(i, "Lava");
		Assert.False(i.activeSelf);
		Assert.Same(i, PoolManager.Spawn(pre, V).gameObject);
		GestorLandia.leveando = true;
		Anfitrion.Tocar(i, "Player");
		Assert.False(i.activeSelf);
	}

	[Fact]
	public void PropsSeMueven()
	{
		Abrir();
		Quaternion q = Quaternion.Euler(0, 90, 0), z = Quaternion.Euler(0, 0, 90);
		var sx = Pon<SwitchX>(s => { s.distancia = 4; s.posx = 1; });
		var sy = Pon<SwithenY>(s => { s.Box = s.gameObject; s.transform.position = new Vector3(0, 28, 0); });
		var sc = Pon<ScaleTest>(s => { });
		var bat = Pon<RotaBat>(s => { s.rotateself = 90; s.transform.rotation = q; });
		var tor = Pon<RotateTor>(s => { s.rotateself = 90; s.transform.rotation = q; });
		var box = Pon<RptateBox>(s => s.rotateself = 90);
		var mu = Pon<Miueve>(s => { s.Velocidad = 3; s.transform.rotation = z; });
		var zo = Pon<ZoomIt>(s => { });
		var bu = Pon<bullet>(s => s.velocity = 2);
		var bu2 = Pon<bullet>(s => s.destronOnCollision = true);
		Pon<Reglao>(s => s.projectile = Motor.Prefab(new GameObject("Proy")));
		var tj = Pon<TestJump>(s => s.PwSalto = 5);
		var ts = Pon<TestSound>(s => s.boton = new GameObject("B", typeof(Button)).GetComponent<Button>());
		var se = Pon<Seguimiento>(s => s.target = zo.gameObject);
		zo.transform.position = new Vector3(4, 0, 0);
		Input.Tocar(new Touch { phase = TouchPhase.Began });
		Input.Tocar(new Touch { phase = TouchPhase.Ended });
		Input.Pulsar(KeyCode.A);
		Run("dpad 1", "frames 15");
		Assert.InRange(sc.transform.localScale.x, .4f, .9f);
		Run("frames 45");
		Cerca(new Vector3(1, 0, 2), sx.transform.position);
		Assert.InRange(sy.transform.position.y, 28.01f, 30);
		Assert.False(sy.GetComponent<BoxCollider>().enabled);
		Cerca(q * z * V, bat.transform.rotation * V);
		Cerca(z * q * V, tor.transform.rotation * V);
		Cerca(q * V, box.transform.rotation * V);
		Cerca(z * new Vector3(0, 3, 0), mu.transform.position);
		Assert.InRange(se.transform.position.x, 3.5f, 4);
		zo.SendMessage("OnMouseDown");
		Assert.Equal(Vector3.one * 3, zo.transform.localScale);
		Assert.Equal(120, bu.GetComponent<Rigidbody>().velocity.z);
		Assert.Single(Motor.Objetos, g => g.name == "Proy(Clone)");
		Assert.Equal(5, tj.GetComponent<Rigidbody>().velocity.y);
		Assert.NotNull(ts.boton.GetComponent<EventTrigger>());
		int n = AudioSource.Sonados;
		ts.boton.onClick.Invoke();
		Assert.Equal(n + 1, AudioSource.Sonados);
		bu.SendMessage("OnCollisionEnter");
		bu2.SendMessage("OnCollisionEnter");
		Obj("Controles").SetActive(false);
		Obj("Controles").SetActive(true);
		Run("frames 1");
		Assert.False(bu.gameObject.activeSelf);
		Assert.False(bu2);
		Assert.Equal(0, Uno<DPadBase>().horizontal);
	}
}
