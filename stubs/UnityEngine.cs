// A plain stand-in for the Unity engine, not the engine: only the members that src/, example/ and tests/
// call. No physics, rendering, event system or scene loading; example/Program.cs plays that part.
using System;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine
{
	public class GameObject
	{
		public string name;
		public bool activeSelf = true;
		public Transform transform;
		List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		/// <summary>
		/// Only sets the flag. Unity stops calling Update on an inactive object; here Scene.Frame
		/// has to skip inactive dice itself.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Rigidbody rigidbody => gameObject.rigidbody;
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		/// <summary>
		/// A plain reference. A child's position does not follow its parent here, unlike in Unity.
		/// </summary>
		public Transform parent;
	}

	public class MonoBehaviour : Component
	{
		public static void print(object message) => Console.WriteLine(message);
	}

	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public Vector3 velocity;
		public Vector3 angularVelocity;
	}

	public class Collider : Component { }

	public class TextMesh : Component
	{
		public string text;
	}

	public class Sprite
	{
		public string name;
	}

	public class AudioClip { }

	// Stands in for the sound device: Play writes a line with the volume.
	public class AudioSource : Component
	{
		public float volume = 1;
		public void Play() => Console.WriteLine("knock at volume " + volume);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
	}

	public struct Quaternion
	{
		N.Quaternion q;

		Quaternion(N.Quaternion q) => this.q = q;

		public static Quaternion identity => new Quaternion(N.Quaternion.Identity);
		public static Quaternion Inverse(Quaternion r) => new Quaternion(N.Quaternion.Inverse(r.q));

		// Degrees, turned about z, then x, then y.
		public static Quaternion Euler(float x, float y, float z)
		{
			float d = (float)Math.PI / 180;
			return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * d, x * d, z * d));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.q * b.q);

		public static Vector3 operator *(Quaternion r, Vector3 v)
		{
			N.Vector3 n = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), r.q);
			return new Vector3(n.X, n.Y, n.Z);
		}
	}

	public static class Mathf
	{
		public static float Min(float a, float b) => Math.Min(a, b);
		public static float Abs(float f) => Math.Abs(f);
	}
}

namespace UnityEngine.UI
{
	public class Toggle : MonoBehaviour
	{
		/// <summary>
		/// A plain field. Setting it fires no event and turns off no other toggle, unlike a Unity
		/// Toggle, so Scene.Click calls ToggleActivated itself.
		/// </summary>
		public bool isOn;
	}

	public class Image : Component
	{
		public Sprite sprite;
	}

	public class Button : MonoBehaviour
	{
		public Image image => gameObject.GetComponent<Image>();
	}
}
