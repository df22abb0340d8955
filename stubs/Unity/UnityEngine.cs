// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.Events, UnityEngine.SceneManagement),
// not Unity itself: objects, components and the player loop in simulated time (a frame is 1/60 s), and the
// phone's devices (GPS, accelerometer, cameras, screen), which the host feeds. Every object here is a UI object
// whose transform is a RectTransform. Only the members that the scripts and the example call are here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
		public static float Abs(float f) => Math.Abs(f);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		/// <summary>Max excluded; when max is not above min, min.</summary>
		public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; } = 1f / 60f;
		internal static int frame;
		internal static double now => frame / 60.0;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogException(Exception exception) => Console.WriteLine(exception.GetType().Name + ": " + exception.Message);
	}

	public static class Application
	{
		public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "step-challenge");
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
	}

	public static class Screen
	{
		public static int width { get; set; } = 1080;
		public static int height { get; set; } = 1920;
	}

	public class Object
	{
		public string name { get; set; }
		public override string ToString() => name;

		/// <summary>The active objects and their components, in the order they were made.</summary>
		public static T[] FindObjectsOfType<T>() where T : Object =>
			Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.Prepend<Object>(o)).OfType<T>().ToArray();
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<RectTransform>();
			Engine.objects.Add(this);
		}

		public static GameObject Find(string name) => FindObjectsOfType<GameObject>().FirstOrDefault(o => o.name == name);

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			if (component is Behaviour behaviour && activeInHierarchy)
				Engine.Send(behaviour, "OnEnable");
			return component;
		}

		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

		/// <summary>OnEnable or OnDisable for each enabled behaviour whose object this turns on or off; turning
		/// an object off ends its behaviours' coroutines.</summary>
		public void SetActive(bool value)
		{
			List<GameObject> wasActive = Engine.objects.Where(o => o.activeInHierarchy).ToList();
			activeSelf = value;
			foreach (GameObject o in Engine.objects.ToList())
			{
				if (wasActive.Contains(o) == o.activeInHierarchy)
					continue;
				if (!o.activeInHierarchy)
					Engine.routines.RemoveAll(r => r.owner.gameObject == o);
				foreach (Behaviour behaviour in o.components.OfType<Behaviour>().Where(b => b.enabled).ToList())
					Engine.Send(behaviour, o.activeInHierarchy ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		public Transform parent { get; private set; }
		public Vector3 localPosition { get; set; }
		public Vector3 localEulerAngles { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);
		public void SetParent(Transform parent) => this.parent = parent;
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition
		{
			get => new Vector2(localPosition.x, localPosition.y);
			set => localPosition = new Vector3(value.x, value.y, localPosition.z);
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get => isEnabled;
			set
			{
				if (isEnabled == value)
					return;
				isEnabled = value;
				if (gameObject.activeInHierarchy)
					Engine.Send(this, value ? "OnEnable" : "OnDisable");
			}
		}
		public bool isActiveAndEnabled => isEnabled && gameObject.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the routine at once up to its first yield, then on in the player loop.</summary>
		public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Routine { owner = this, body = routine });
		public static void print(object message) => Debug.Log(message);
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>The player loop in simulated time, which the host runs frame by frame.</summary>
	public static class Engine
	{
		internal sealed class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int yieldFrame;
			public double resumeAt;
			public WWW www;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Routine> routines = new List<Routine>();
		static readonly HashSet<Behaviour> started = new HashSet<Behaviour>();
		static double fixedTime;

		/// <summary>Begins a new scene: no objects, coroutines or tweens, time at zero, devices as new.</summary>
		public static void Clear()
		{
			objects.Clear();
			routines.Clear();
			started.Clear();
			DG.Tweening.DOTween.Clear();
			Time.frame = 0;
			fixedTime = 0;
			Input.acceleration = new Vector3(0f, 0f, -1f);
			Input.location = new LocationService();
		}

		public static void RunFrames(int count)
		{
			for (int i = 0; i < count; i++)
				Frame();
		}

		static void Frame()
		{
			Time.frame++;
			foreach (Behaviour behaviour in Live())
			{
				if (started.Add(behaviour) && Send(behaviour, "Start") is IEnumerator routine)
					((MonoBehaviour)behaviour).StartCoroutine(routine);
			}
			Time.deltaTime = 0.02f;
			for (; fixedTime + 0.02 <= Time.now + 1e-9; fixedTime += 0.02)
			{
				foreach (Behaviour behaviour in Live())
					Send(behaviour, "FixedUpdate");
			}
			Time.deltaTime = 1f / 60f;
			foreach (Behaviour behaviour in Live())
				Send(behaviour, "Update");
			foreach (Routine routine in routines.ToList())
			{
				if (routine.www != null)
					routine.www.Wait();
				else if (Time.frame <= routine.yieldFrame || Time.now < routine.resumeAt - 1e-6)
					continue;
				if (routines.Remove(routine))
					Resume(routine);
			}
			DG.Tweening.DOTween.Step(Time.deltaTime);
		}

		static List<Behaviour> Live() => objects.SelectMany(o => o.components).OfType<Behaviour>().Where(b => b.isActiveAndEnabled).ToList();

		internal static void Resume(Routine routine)
		{
			try
			{
				if (!routine.body.MoveNext())
					return;
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				return;
			}
			routine.www = routine.body.Current as WWW;
			routine.yieldFrame = Time.frame;
			routine.resumeAt = Time.now + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0f);
			routines.Add(routine);
		}

		/// <summary>Calls the behaviour's message method, if it has one; an exception is logged, as Unity does.</summary>
		internal static object Send(Behaviour behaviour, string message)
		{
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			try
			{
				return method?.Invoke(behaviour, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
		}
	}

	/// <summary>A form posted url-encoded.</summary>
	public sealed class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
		public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString(CultureInfo.InvariantCulture));
	}

	/// <summary>Posts the form with a real HTTP client, which honours http_proxy; a coroutine that yields it
	/// resumes in the next frame's coroutine step once the answer is in.</summary>
	public sealed class WWW
	{
		readonly Task request;
		public string text { get; private set; } = "";
		public string error { get; private set; }

		public WWW(string url, WWWForm form)
		{
			request = Post(url, form);
		}

		async Task Post(string url, WWWForm form)
		{
			try
			{
				using HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
				using HttpResponseMessage response = await client.PostAsync(url, new FormUrlEncodedContent(form.fields)).ConfigureAwait(false);
				text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				if (!response.IsSuccessStatusCode)
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		internal void Wait() => request.Wait();
	}

	public static class Input
	{
		/// <summary>Set by the host; at rest, gravity alone.</summary>
		public static Vector3 acceleration { get; set; } = new Vector3(0f, 0f, -1f);
		public static LocationService location { get; internal set; } = new LocationService();
	}

	public enum LocationServiceStatus { Stopped, Initializing, Running, Failed }

	/// <summary>The phone's GPS: the host says whether the user allows it and gives each position.</summary>
	public sealed class LocationService
	{
		public bool isEnabledByUser { get; set; }
		public LocationServiceStatus status { get; private set; }
		public LocationInfo lastData { get; set; }
		public void Start(float desiredAccuracyInMeters, float updateDistanceInMeters) => status = LocationServiceStatus.Running;
		public void Stop() => status = LocationServiceStatus.Stopped;
	}

	public struct LocationInfo
	{
		public LocationInfo(float latitude, float longitude)
		{
			this.latitude = latitude;
			this.longitude = longitude;
			timestamp = Time.now;
		}
		public float latitude { get; }
		public float longitude { get; }
		public float altitude => 0f;
		public float horizontalAccuracy => 0f;
		public double timestamp { get; }
	}

	public class Texture : Object
	{
	}

	public struct WebCamDevice
	{
		public WebCamDevice(string name, bool isFrontFacing)
		{
			this.name = name;
			this.isFrontFacing = isFrontFacing;
		}
		public string name { get; }
		public bool isFrontFacing { get; }
	}

	/// <summary>A phone camera's picture: it tracks its device and whether it plays, pauses or stops.</summary>
	public sealed class WebCamTexture : Texture
	{
		/// <summary>The phone's cameras, which the host gives.</summary>
		public static WebCamDevice[] devices { get; set; } = new WebCamDevice[0];

		string state = "stopped";
		public string deviceName { get; set; }

		public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight)
		{
			this.deviceName = deviceName;
		}

		public void Play() => state = "playing";
		public void Pause() => state = "paused";
		public void Stop() => state = "stopped";
		public override string ToString() => deviceName + " (" + state + ")";
	}

	public class Sprite : Object
	{
	}

	public sealed class SpriteRenderer : Component
	{
		public Sprite sprite { get; set; }
	}

	public sealed class TextMesh : Component
	{
		public string text { get; set; } = "";
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction call) => calls.Add(call);
		public void Invoke() => calls.ForEach(call => call());
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>Here only so that the scripts' using directive compiles; the host loads no scenes.</summary>
	public static class SceneManager
	{
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Graphic : MonoBehaviour
	{
		public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
	}

	public sealed class Text : Graphic
	{
		public string text { get; set; } = "";
	}

	public sealed class Image : Graphic
	{
		public Sprite sprite { get; set; }
	}

	public sealed class RawImage : Graphic
	{
		public Texture texture { get; set; }
	}

	public sealed class AspectRatioFitter : MonoBehaviour
	{
	}

	public class Selectable : MonoBehaviour
	{
		public bool interactable { get; set; } = true;
	}

	public sealed class Button : Selectable
	{
		public UnityEvent onClick { get; } = new UnityEvent();

		/// <summary>The host's tap: onClick runs only while the button is active and interactable.</summary>
		public void Press()
		{
			if (isActiveAndEnabled && interactable)
				onClick.Invoke();
		}
	}

	/// <summary>Focused while typed into, until the host's next tap.</summary>
	public sealed class InputField : Selectable
	{
		public string text { get; set; } = "";
		public bool isFocused { get; private set; }
		public void ActivateInputField() => isFocused = true;
		public void DeactivateInputField() => isFocused = false;
	}
}
