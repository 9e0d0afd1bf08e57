// Stand-in for the game engine (UnityEngine), not the engine itself: plain objects, components and a
// small frame loop that the host steps. No physics, rendering or sound; the host delivers trigger
// messages with SendMessage and lays the scenes out in code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			// In this stub only a GameObject can be destroyed, since a component fails the cast;
			// Unity also destroys single components.
			Engine.DestroyLater((GameObject)obj, t);
		}

		public static void DestroyObject(Object obj)
		{
			Destroy(obj);
		}

		// The original is a prefab: the copy is active, with copies of its components.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only the original's own components are copied, and shallowly, by MemberwiseClone;
			// Unity's Instantiate also clones the children.
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in source.components.Where(c => !(c is Transform)))
			{
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
				Engine.Call(clone, "Awake");
			}
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.name = name;
			c.gameObject = this;
			components.Add(c);
			Engine.Call(c, "Awake");
			return c;
		}

		public void SendMessage(string methodName, object value = null)
		{
			// A message that no component handles is silently ignored here, while Unity's
			// SendMessage by default logs an error when there is no receiver.
			foreach (Component c in components.ToList())
			{
				Engine.Call(c, methodName, value);
			}
		}

		// Looks among all live objects, active or not.
		public static GameObject Find(string name)
		{
			// Unity's GameObject.Find returns only active objects.
			return Engine.objects.FirstOrDefault(o => o.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(Tuple.Create(this, methodName, Engine.time + time));
		}
	}

	// Angles are kept as euler angles and read back in 0..360; parents carry no rotation here.
	public class Transform : Component
	{
		public Vector3 position;
		public Transform parent;
		Vector3 angles;

		public Vector3 eulerAngles
		{
			get { return new Vector3(Wrap(angles.x), Wrap(angles.y), Wrap(angles.z)); }
			set { angles = value; }
		}

		public Vector3 localEulerAngles
		{
			get { return eulerAngles; }
			set { eulerAngles = value; }
		}

		public Quaternion rotation
		{
			get { return new Quaternion { eulerAngles = eulerAngles }; }
			set { eulerAngles = value.eulerAngles; }
		}

		static float Wrap(float a)
		{
			return (a % 360f + 360f) % 360f;
		}

		public void LookAt(Vector3 point)
		{
			Vector3 d = point - position;
			double flat = Math.Sqrt(d.x * d.x + d.z * d.z);
			angles = new Vector3((float)(-Math.Atan2(d.y, flat) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0f);
		}

		// Moves along its own axes: pitch about X, then yaw about Y; roll is left out.
		public void Translate(Vector3 v)
		{
			double p = angles.x * Math.PI / 180, y = angles.y * Math.PI / 180;
			float up = (float)(v.y * Math.Cos(p) - v.z * Math.Sin(p));
			float ahead = (float)(v.y * Math.Sin(p) + v.z * Math.Cos(p));
			position += new Vector3((float)(v.x * Math.Cos(y) + ahead * Math.Sin(y)), up, (float)(ahead * Math.Cos(y) - v.x * Math.Sin(y)));
		}

		public void Rotate(float x, float y, float z)
		{
			angles += new Vector3(x, y, z);
		}

		public void DetachChildren()
		{
			foreach (GameObject o in Engine.objects.Where(o => o.transform.parent == this))
			{
				o.transform.parent = null;
			}
		}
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

		public static Vector3 forward
		{
			get { return new Vector3(0f, 0f, 1f); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	// Carries only euler angles.
	public struct Quaternion
	{
		public Vector3 eulerAngles;
	}

	public static class Time
	{
		public static float deltaTime;
		public static float unscaledDeltaTime;
		public static float timeScale = 1f;
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.key == key;
		}
	}

	public static class Application
	{
		public static int loadedLevel;
		public static string loadedLevelName;

		public static void LoadLevel(int index)
		{
			Engine.pendingLevel = index;
		}

		public static void Quit()
		{
			Console.WriteLine("Quit");
			Engine.quit = true;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}
	}

	// Kept in memory.
	public static class PlayerPrefs
	{
		/// <summary>
		/// Unlike Unity's PlayerPrefs, nothing is written to disk, so values last only as long as
		/// the process.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			int value;
			ints.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public class Collider : Behaviour
	{
	}

	public class CapsuleCollider : Collider
	{
	}

	// No animation runs here.
	public class Animator : Behaviour
	{
		public void SetBool(string name, bool value)
		{
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("PlayOneShot " + clip.name);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class SerializeField : Attribute
	{
	}

	// The frame loop that the host drives, and the scenes that it lays out.
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static string[] sceneNames;
		public static Action<int> build;
		public static KeyCode key;
		public static bool quit;
		internal static int pendingLevel = -1;
		internal static float time;
		internal static List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();
		static Dictionary<GameObject, float> destroys = new Dictionary<GameObject, float>();

		// One frame of dt seconds, with the key (if any) held down for it.
		public static void Step(float dt, KeyCode pressed = KeyCode.None)
		{
			key = pressed;
			Time.unscaledDeltaTime = dt;
			Time.deltaTime = dt * Time.timeScale;
			time += Time.deltaTime;
			List<MonoBehaviour> behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour b in behaviours.Where(b => !b.started).ToList())
			{
				if (b.enabled && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					Call(b, "Start");
				}
			}
			foreach (MonoBehaviour b in behaviours)
			{
				if (b.started && b.enabled && b.gameObject.activeInHierarchy)
				{
					Call(b, "Update");
				}
			}
			foreach (var i in invokes.Where(i => i.Item3 <= time).ToList())
			{
				invokes.Remove(i);
				Call(i.Item1, i.Item2);
			}
			foreach (var d in destroys.Where(d => d.Value <= time).ToList())
			{
				Remove(d.Key);
			}
			key = KeyCode.None;
			if (pendingLevel >= 0)
			{
				Load(pendingLevel);
			}
		}

		public static void Load(int index)
		{
			objects.Clear();
			invokes.Clear();
			destroys.Clear();
			pendingLevel = -1;
			Application.loadedLevel = index;
			Application.loadedLevelName = sceneNames[index];
			Console.WriteLine("Scene " + index + " " + sceneNames[index]);
			build(index);
		}

		internal static void DestroyLater(GameObject obj, float t)
		{
			float at;
			if (!destroys.TryGetValue(obj, out at) || time + t < at)
			{
				destroys[obj] = time + t;
			}
		}

		// A destroyed object goes with its children.
		static void Remove(GameObject obj)
		{
			foreach (GameObject child in objects.Where(o => o.transform.parent == obj.transform).ToList())
			{
				Remove(child);
			}
			objects.Remove(obj);
			destroys.Remove(obj);
			invokes.RemoveAll(i => i.Item1.gameObject == obj);
		}

		// Calls the method of that name whatever its access, with the argument when it takes one.
		internal static void Call(Component c, string methodName, object value = null)
		{
			MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
			{
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { value });
			}
		}
	}
}
