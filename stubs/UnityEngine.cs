// Plain stand-in for the Unity 4 engine (not on these machines): the members the scripts call,
// and the host's part (scene, frame loop, input) that the example and the tests play.
// No physics, renderer or navmesh: see README.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		// The HUD camera looks straight ahead: a box collider is hit when it holds the ray's origin in x and y.
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			// When several boxes hold the point, the first in scene order is returned, whereas
			// Unity returns the closest hit along the ray. The ray's direction and z play no part
			// here.
			hit = new RaycastHit { collider = Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider>()).FirstOrDefault(b => b.enabled
				&& Math.Abs(ray.origin.x - b.transform.position.x) <= b.size.x / 2f && Math.Abs(ray.origin.y - b.transform.position.y) <= b.size.y / 2f) };
			return hit.collider != null;
		}
	}

	/// <summary>The host's part: the current scene and the frame loop.</summary>
	public static class Host
	{
		public static readonly List<GameObject> objects = new List<GameObject>();

		internal static int frame;

		public static void NewScene()
		{
			objects.Clear();
			Application.levelAsked = null;
		}

		/// <summary>Runs one frame: Start for scripts not started yet, then Update, then coroutines.</summary>
		public static void Frame(float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			List<Behaviour> live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Behaviour>()).ToList();
			foreach (Behaviour b in live.Where(b => b.enabled && !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
			foreach (Behaviour b in live.Where(b => b.enabled && b.started))
			{
				Call(b, "Update");
			}
			foreach (MonoBehaviour m in live.OfType<MonoBehaviour>())
			{
				m.StepCoroutines();
			}
			Input.EndFrame();
		}

		internal static void Call(object target, string method, params object[] args)
		{
			target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);
		}
	}

	public class GameObject
	{
		public string name;

		public string tag = "Untagged";

		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public Transform transform { get; }

		public GameObject gameObject => this;

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Only the flag changes here, unlike Unity, which also calls OnEnable or OnDisable on the
		/// object's scripts.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public T GetComponentInChildren<T>() where T : Component =>
			GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

		/// <summary>Calls the method on each script of the object, as a contact from the physics engine does.</summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToList())
			{
				Host.Call(c, methodName, value);
			}
		}

		public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);

		public static GameObject FindWithTag(string tag) => Host.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public string tag => gameObject.tag;

		public Camera camera => GetComponent<Camera>();

		public Collider collider => GetComponent<Collider>();

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		public T GetComponentInChildren<T>() where T : Component => gameObject.GetComponentInChildren<T>();

		public T GetComponentInParent<T>() where T : Component => GetComponent<T>() ?? transform.parent?.GetComponentInParent<T>();
	}

	public class Transform : Component
	{
		public Vector3 position, localEulerAngles;

		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent { get; private set; }

		// Only turns about y are modelled: up stays up, and forward follows the heading.
		public Vector3 up => new Vector3(0f, 1f, 0f);

		public Vector3 forward => new Vector3((float)Math.Sin(localEulerAngles.y * Math.PI / 180.0), 0f, (float)Math.Cos(localEulerAngles.y * Math.PI / 180.0));

		public int childCount => children.Count;

		public Transform GetChild(int index) => children[index];

		public void SetParent(Transform newParent)
		{
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
		}

		public void Rotate(float x, float y, float z)
		{
			Vector3 e = localEulerAngles;
			localEulerAngles = new Vector3(Wrap(e.x + x), Wrap(e.y + y), Wrap(e.z + z));
		}

		private static float Wrap(float degrees) => (degrees % 360f + 360f) % 360f;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;

		internal bool started;
	}

	public class MonoBehaviour : Behaviour
	{
		private class Routine
		{
			public IEnumerator steps;

			public int frame;

			public float wait;
		}

		private readonly List<Routine> routines = new List<Routine>();

		/// <summary>Runs the routine to its first yield at once; the frame loop resumes it.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Routine r = new Routine { steps = routine, frame = Host.frame };
			routines.Add(r);
			Resume(r);
		}

		public static void print(object message) => Debug.Log(message);

		// WaitForSeconds counts scaled time; null waits one frame; a routine started this frame waits for the next.
		internal void StepCoroutines()
		{
			foreach (Routine r in routines.ToList())
			{
				if (r.frame != Host.frame && (r.wait -= Time.deltaTime) <= 0f)
				{
					Resume(r);
				}
			}
		}

		private void Resume(Routine r)
		{
			if (r.steps.MoveNext())
			{
				// Any yield other than WaitForSeconds waits one frame here. Unity instead waits
				// for a yielded coroutine to finish, and resumes WaitForEndOfFrame and
				// WaitForFixedUpdate at their own points in the frame.
				r.wait = (r.steps.Current as WaitForSeconds)?.seconds ?? 0f;
			}
			else
			{
				routines.Remove(r);
			}
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;

		public static float deltaTime { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	/// <summary>Kept in memory; DeleteAll starts afresh.</summary>
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) => values.GetValueOrDefault(key) is int value ? value : 0;

		public static void SetInt(string key, int value) => values[key] = value;

		public static string GetString(string key) => values.GetValueOrDefault(key) as string ?? "";

		public static void SetString(string key, string value) => values[key] = value;

		public static bool HasKey(string key) => values.ContainsKey(key);

		public static void Save()
		{
		}

		public static void DeleteAll() => values.Clear();
	}

	public enum RuntimePlatform
	{
		LinuxPlayer,
		Android
	}

	public static class Application
	{
		public static RuntimePlatform platform;

		public static int loadedLevel;

		/// <summary>The level, by name or index, that the scene asked for when it ended.</summary>
		public static object levelAsked;

		public static string openedURL;

		public static void LoadLevel(string name) => EndScene(name);

		public static void LoadLevel(int index) => EndScene(index);

		/// <summary>
		/// The scene is cleared at once and nothing is built, unlike Unity, where the new level
		/// replaces the scene later. Scripts already collected for this frame still get their
		/// Update.
		/// </summary>
		private static void EndScene(object level)
		{
			Host.objects.Clear();
			levelAsked = level;
		}

		public static void OpenURL(string url) => openedURL = url;

		// No renderer here: the file is a blank placeholder.
		public static void CaptureScreenshot(string filename, int superSize) => File.WriteAllBytes(filename, new byte[0]);
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		public static Vector3 mousePosition;

		private static readonly HashSet<int> held = new HashSet<int>(), down = new HashSet<int>(), up = new HashSet<int>();

		private static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

		public static bool GetMouseButton(int button) => held.Contains(button);

		public static bool GetMouseButtonDown(int button) => down.Contains(button);

		public static bool GetMouseButtonUp(int button) => up.Contains(button);

		public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);

		public static void PressMouse(int button)
		{
			held.Add(button);
			down.Add(button);
		}

		public static void ReleaseMouse(int button)
		{
			held.Remove(button);
			up.Add(button);
		}

		public static void ReleaseKey(KeyCode key) => keysUp.Add(key);

		internal static void EndFrame()
		{
			down.Clear();
			up.Clear();
			keysUp.Clear();
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		/// <summary>
		/// There is no projection: the screen point plus the camera position becomes the ray
		/// origin, whereas Unity casts the ray from the camera through the point.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position) => new Ray { origin = position + transform.position };
	}

	public class AudioClip
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip playedClip;

		public void PlayOneShot(AudioClip clip) => playedClip = clip;
	}

	public class AudioListener : Behaviour
	{
	}

	public class Animation : Behaviour
	{
		private string playing;

		/// <summary>
		/// Returns true with no clip needed, where Unity returns false when the animation cannot be
		/// played.
		/// </summary>
		public bool Play(string animation)
		{
			playing = animation;
			return true;
		}

		public bool IsPlaying(string name) => playing == name;
	}

	public class Rigidbody : Component
	{
		public float mass = 1f;

		public bool useGravity = true;

		public Vector3 velocity;

		/// <summary>
		/// Velocity changes at once by force divided by mass, as an impulse would, where Unity's
		/// default mode applies the force over the physics step.
		/// </summary>
		public void AddForce(Vector3 force) => velocity = velocity + force * (1f / mass);
	}

	public class Collider : Behaviour
	{
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1f, 1f, 1f);
	}

	public class WheelCollider : Collider
	{
	}

	public class Collision
	{
		public Collision(Collider collider)
		{
			this.collider = collider;
		}

		public Collider collider { get; }
	}

	/// <summary>No navmesh here: while enabled, the agent moves straight toward destination at speed per second.</summary>
	public class NavMeshAgent : Behaviour
	{
		public Vector3 destination;

		public float speed = 3.5f, acceleration = 8f;

		private void Update()
		{
			Vector3 way = destination - transform.position;
			float step = speed * Time.deltaTime;
			transform.position = way.magnitude <= step ? destination : transform.position + way * (step / way.magnitude);
		}
	}

	/// <summary>Stands in for the Android exit-dialog plug-in: records the methods called.</summary>
	public class AndroidJavaObject
	{
		public static readonly List<string> calls = new List<string>();

		public void Call(string methodName, params object[] args) => calls.Add(methodName);
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
		{
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			calls.Add(methodName);
			return (T)(object)new AndroidJavaObject();
		}
	}
}
