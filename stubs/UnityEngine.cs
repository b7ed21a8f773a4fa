// Stand-in for the Unity engine's UnityEngine assembly (not the engine): only the members the game's
// scripts call, plus what the start (example/) and the tests need to drive them. Sounds, logs and the
// cursor print a line each instead of playing or drawing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public string name;

		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			GameObject copy = source.Clone(null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Wake(copy);
			return original is GameObject ? (T)(Object)copy : (T)(Object)copy.components[source.components.IndexOf((Component)(Object)original)];
		}

		public static void Destroy(Object obj, float t = 0f) => Engine.destroys.Add((obj, Engine.time + t));

		public static T FindObjectOfType<T>() where T : Object => Engine.Active().OfType<T>().FirstOrDefault();
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;
		public Transform transform => (Transform)components[0];
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		/// <summary>
		/// Unlike Unity, this stub only sets the flag and sends no OnEnable or OnDisable.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		internal GameObject Clone(Transform parent)
		{
			var copy = (GameObject)MemberwiseClone();
			copy.components = components.Select(c => c.CopyTo(copy)).ToList();
			copy.transform.children = new List<Transform>();
			copy.transform.SetParent(parent);
			foreach (Transform child in transform.children) child.gameObject.Clone(copy.transform);
			Engine.objects.Add(copy);
			return copy;
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public T GetComponentInChildren<T>()
		{
			T found = GetComponent<T>();
			// Unlike Unity, which by default skips inactive children here, this stub also searches
			// inactive ones.
			foreach (Transform child in transform.children) if (found == null) found = child.GetComponentInChildren<T>();
			return found;
		}

		internal Component CopyTo(GameObject owner)
		{
			var c = (Component)MemberwiseClone();
			c.gameObject = owner;
			c.awoken = c.started = false;
			return c;
		}
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		public Vector3 position { get; set; }
		public Quaternion rotation { get; set; }
		public Transform parent { get; private set; }
		/// <summary>
		/// These are always the world axes, ignoring rotation, unlike Unity's rotated axes.
		/// </summary>
		public Vector3 up => Vector3.up;
		public Vector3 right => Vector3.right;
		public Transform GetChild(int index) => children[index];

		public void SetParent(Transform p)
		{
			parent?.children.Remove(this);
			parent = p;
			p?.children.Add(this);
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z = 0f) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals(object o) => o is Vector3 v && v == this;
		public override int GetHashCode() => HashCode.Combine(x, y, z);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float m = d.magnitude;
			return m <= maxDistanceDelta || m == 0f ? target : current + d * (maxDistanceDelta / m);
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
	}

	public struct Quaternion { }

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1f, 1f, 1f);
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public static float Sin(float f) => (float)Math.Sin(f);
		public static float Cos(float f) => (float)Math.Cos(f);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class SerializeField : Attribute { }

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine("log: " + message);
	}

	public static class Cursor
	{
		public static bool visible;
	}

	public static class Application
	{
		/// <summary>Set by Quit, so the start stops reading commands.</summary>
		public static bool hasQuit;

		public static void Quit()
		{
			PlayerPrefs.Save();
			hasQuit = true;
			Console.WriteLine("application quit");
		}
	}

	/// <summary>Floats and ints by key in one file of the working directory, read at first use.</summary>
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, float> prefs;

		static Dictionary<string, float> Prefs => prefs ??= !File.Exists(file) ? new Dictionary<string, float>()
			: File.ReadAllLines(file).Select(l => l.Split(' ')).ToDictionary(p => p[0], p => float.Parse(p[1], CultureInfo.InvariantCulture));

		public static float GetFloat(string key) => Prefs.GetValueOrDefault(key);
		public static int GetInt(string key) => (int)Prefs.GetValueOrDefault(key);
		public static void SetFloat(string key, float value) => Prefs[key] = value;
		public static void SetInt(string key, int value) => Prefs[key] = value;
		public static void DeleteAll() => Prefs.Clear();
		public static void Save() => File.WriteAllLines(file, Prefs.Select(p => p.Key + " " + p.Value.ToString(CultureInfo.InvariantCulture)));
	}

	/// <summary>Prefabs registered by the start under their names; they are outside every scene.</summary>
	public static class Resources
	{
		public static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		/// <summary>
		/// A path that was never registered throws KeyNotFoundException here, where Unity returns
		/// null.
		/// </summary>
		public static T Load<T>(string path) where T : Object => prefabs[path].GetComponent<T>();

		public static GameObject Prefab(string name)
		{
			var prefab = new GameObject(name);
			Engine.objects.Remove(prefab);
			return prefabs[name] = prefab;
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public void PlayOneShot(AudioClip sound) => Console.WriteLine("sound: " + sound.name);
		public void Play() => Console.WriteLine("music: " + clip.name);
		public void Stop() => Console.WriteLine("music stopped: " + clip.name);
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class Camera : Component
	{
		public float orthographicSize = 5f;
	}

	public class Animator : Component
	{
		readonly Dictionary<string, int> integers = new Dictionary<string, int>();
		public int GetInteger(string name) => integers.GetValueOrDefault(name);
		public void SetInteger(string name, int value) => integers[name] = value;
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Component
	{
		public bool flipX;
		public Color color = Color.white;
		public Sprite sprite;
	}

	/// <summary>Passes each call to the active platform; does nothing while none is active.</summary>
	public static class Social
	{
		public static ISocialPlatform Active { get; set; }
		public static ILocalUser localUser => Active?.localUser;
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => Active?.ReportProgress(achievementID, progress, callback);
		public static void ReportScore(long score, string board, Action<bool> callback) => Active?.ReportScore(score, board, callback);
		public static void ShowAchievementsUI() => Active?.ShowAchievementsUI();
		public static void ShowLeaderboardUI() => Active?.ShowLeaderboardUI();
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ReportScore(long score, string board, Action<bool> callback);
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour { public string text; }

	public class Slider : MonoBehaviour { public float value; }
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }

	public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }

	public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) => Engine.pendingScene = sceneBuildIndex;
	}
}
