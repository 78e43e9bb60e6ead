// Stand-in du moteur Unity, pas Unity : ce que src/ et exemple/ appellent.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
	/// <summary>
	/// Here only a null reference is false; in Unity a destroyed object also counts as false.
	/// </summary>
	public static implicit operator bool(Object o) => o != null;
}

public class Component : Object
{
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component { }

public class GameObject : Object
{
	public static List<GameObject> all = new();
	public List<Component> components = new();
	public string tag = "Untagged";
	public bool activeSelf = true;
	public Transform transform;

	public GameObject()
	{
		all.Add(this);
		transform = AddComponent<Transform>();
	}

	/// <summary>
	/// Only the flag changes, and SendMessage still reaches this object's scripts; in Unity,
	/// scripts on an inactive object get no Update calls.
	/// </summary>
	public void SetActive(bool value) => activeSelf = value;
	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

	public T AddComponent<T>() where T : Component, new()
	{
		T c = new T { gameObject = this };
		components.Add(c);
		return c;
	}

	// Appelle la méthode de ce nom sur chaque script, même privée
	public void SendMessage(string name, object arg = null)
	{
		foreach (Component c in components)
		{
			MethodInfo m = c.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			// A component without the method is skipped without any message; in Unity, SendMessage
			// by default logs an error when no receiver is found.
			m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
		}
	}
}

public class Transform : Component
{
	public Transform parent;
	public Vector3 localPosition, eulerAngles, localScale = new(1, 1, 1);

	public Vector3 position
	{
		get => parent == null ? localPosition : parent.position + parent.TransformDirection(localPosition);
		set => localPosition = value;
	}

	public Vector3 TransformDirection(Vector3 d) => Rotate(d, eulerAngles.y);
	public void Translate(Vector3 d) => position += TransformDirection(d);

	// Rotation autour de y seulement
	static Vector3 Rotate(Vector3 d, float degrees)
	{
		float a = degrees * MathF.PI / 180, c = MathF.Round(MathF.Cos(a), 6), s = MathF.Round(MathF.Sin(a), 6);
		return new(d.x * c + d.z * s, d.y, d.z * c - d.x * s);
	}
}

public struct Vector2
{
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
	public static Vector2 up = new(0, 1), down = new(0, -1), right = new(1, 0);
	public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
}

#pragma warning disable 660, 661
public struct Vector3
{
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
	public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
	public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
	public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
	public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
	public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
	public static Vector3 MoveTowards(Vector3 from, Vector3 to, float step) =>
		(to - from).magnitude <= step ? to : from + (to - from) * (step / (to - from).magnitude);
}

public struct Color { public static Color red; }

// Pas de rendu : ne dessine rien
public static class Debug { public static void DrawRay(Vector3 start, Vector3 dir, Color color) { } }

public static class Application
{
	public static bool isQuitting;
	public static void Quit() => isQuitting = true;
}

public static class Time { public static float deltaTime; }

public static class KeyCode { public const string Space = "space"; }

public static class Input
{
	static HashSet<string> before = new(), now = new();

	// L'hôte donne les touches tenues dans l'image
	public static void SetKeys(params string[] keys) => (before, now) = (now, new(keys));

	public static bool GetKey(string key) => now.Contains(key);
	public static bool GetKeyDown(string key) => now.Contains(key) && !before.Contains(key);
	public static bool GetKeyUp(string key) => before.Contains(key) && !now.Contains(key);
	/// <summary>
	/// The axis name is ignored and there is no smoothing, so the value is always -1, 0 or 1 from
	/// the right and left keys; Unity reads a configured, smoothed axis.
	/// </summary>
	public static float GetAxis(string axis) => (GetKey("right") ? 1 : 0) - (GetKey("left") ? 1 : 0);
}

public class Rigidbody2D : Component
{
	public Vector2 velocity;
	public float gravityScale = 1;
	public void MovePosition(Vector2 p) => transform.position = new(p.x, p.y, transform.position.z);
}

// Une boîte centrée sur son transform
public class Collider2D : Component
{
	public Vector2 size;
	public bool isTrigger;
	public float top => transform.position.y + size.y / 2;

	// Le point p, ou la boîte box centrée sur p, touche-t-il celle-ci
	public bool Overlaps(Vector2 p, Vector2 box = default) =>
		Math.Abs(p.x - transform.position.x) < (size.x + box.x) / 2 && Math.Abs(p.y - transform.position.y) < (size.y + box.y) / 2;
}

public class Collision2D { public GameObject gameObject; }

public class PlatformEffector2D : Component { public float rotationalOffset; }

public class ParticleSystem : Component
{
	public bool isPlaying;
	public void Play() => isPlaying = true;
}

public struct RaycastHit2D
{
	public Collider2D collider;
	public static implicit operator bool(RaycastHit2D hit) => hit.collider;
}

public static class Physics2D
{
	static List<Collider2D> Colliders() =>
		GameObject.all.Select(g => g.GetComponent<Collider2D>()).Where(c => c).ToList();

	// Le rayon avance à petits pas jusqu'à un collider
	public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
	{
		List<Collider2D> colliders = Colliders();
		Collider2D c = null;
		for (float t = 0; !c && t <= distance; t += 0.01f)
			c = colliders.Find(o => o.Overlaps((Vector3)origin + direction * t));
		return new RaycastHit2D { collider = c };
	}

	// Un pas : gravité, déplacement, collisions et triggers
	public static void Simulate(float step)
	{
		List<Collider2D> colliders = Colliders();
		foreach (Collider2D c in colliders.Where(c => c.GetComponent<Rigidbody2D>()))
		{
			Rigidbody2D body = c.GetComponent<Rigidbody2D>();
			body.velocity.y -= 9.81f * body.gravityScale * step;
			Vector3 p = c.transform.position, q = p + body.velocity * step;
			c.transform.position = q;
			// Tombe-t-il sur le dessus ? Une plateforme ne retient que cela, à 0°
			Func<Collider2D, bool> onto = s => body.velocity.y < 0 && p.y - c.size.y / 2 >= s.top - 0.01f;
			Collider2D o = colliders.Find(s => s != c && !s.isTrigger && s.Overlaps(q, c.size)
				&& (s.GetComponent<PlatformEffector2D>() is not PlatformEffector2D e || e.rotationalOffset == 0 && onto(s)));
			if (o)
			{
				c.transform.position = onto(o) ? new(q.x, o.top + c.size.y / 2, q.z) : p;
				body.velocity.y = 0;
				c.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = o.gameObject });
			}
			foreach (Collider2D trigger in colliders.Where(t => t.isTrigger && t.Overlaps(c.transform.position, c.size)))
				trigger.gameObject.SendMessage("OnTriggerEnter2D", c);
		}
	}
}
