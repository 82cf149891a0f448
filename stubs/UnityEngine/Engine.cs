// A stand-in for the Unity engine: only the members that the game's scripts call. The scenes, the
// animation controllers and the player are left to the host, the start and the tests: they lay
// out scenes, step frames, play animator states, press keys and call the buttons' handlers.
namespace UnityEngine
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;

	public class Object
	{
		public static implicit operator bool(Object target)
		{
			return target != null;
		}

		// This stand-in unloads no scene: every object is kept already.
		public static void DontDestroyOnLoad(Object target)
		{
		}
	}

	public class GameObject : Object
	{
		public string name;
		public bool activeSelf = true;
		public readonly Transform transform;
		private readonly List<Component> components = new List<Component>();

		// Every object here is UI: its transform is always a RectTransform.
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = (Transform)AddComponent(typeof(RectTransform));
			foreach (var type in components)
				AddComponent(type);
		}

		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour)
				Host.Add(behaviour);
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		private readonly List<Transform> children = new List<Transform>();

		public void SetParent(Transform parent)
		{
			parent.children.Add(this);
		}

		public Transform FindChild(string name)
		{
			return children.Find(child => child.gameObject.name == name);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 offsetMin;
		public Vector2 offsetMax;
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			Host.Run(routine);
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

	public class Animator : Component
	{
		private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		private string state = "";

		public bool GetBool(string name)
		{
			bool value;
			bools.TryGetValue(name, out value);
			return value;
		}

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
		{
			return new AnimatorStateInfo { name = state };
		}

		// The host plays the states that the animation controller would reach.
		public void Play(string stateName)
		{
			state = stateName;
		}
	}

	public struct AnimatorStateInfo
	{
		internal string name;

		public bool IsName(string name)
		{
			return this.name == name;
		}
	}

	public class CanvasGroup : Component
	{
		public bool interactable;
		public bool blocksRaycasts;
	}

	public class AudioSource : Component
	{
		public bool isPlaying;

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public static class Application
	{
		public static string persistentDataPath = System.IO.Path.GetTempPath();

		public static void Quit()
		{
			Host.quit = true;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime = 0.1f;
	}

	public enum KeyCode
	{
		None, Escape, UpArrow, DownArrow, LeftArrow, RightArrow, A, C, X, Z, JoystickButton7
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return key == Host.key;
		}
	}

	public static class Host
	{
		private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		private static readonly List<IEnumerator> routines = new List<IEnumerator>();
		internal static KeyCode key;
		internal static string activeScene;

		// The scene that the scripts last asked to load.
		public static string loadedScene;
		public static bool quit;

		// Drops the scene that ran, for a new one to be laid out under this name.
		public static void Open(string sceneName)
		{
			behaviours.Clear();
			routines.Clear();
			activeScene = sceneName;
			loadedScene = null;
		}

		// Each frame: Start once, Update, then the coroutines.
		public static void Step(int frames = 1)
		{
			for (int frame = 0; frame < frames; frame++)
			{
				foreach (var behaviour in behaviours.ToArray())
				{
					if (!behaviour.started)
					{
						behaviour.started = true;
						Call(behaviour, "Start");
					}
					Call(behaviour, "Update");
				}
				foreach (var routine in routines.ToArray())
				{
					if (!routine.MoveNext())
						routines.Remove(routine);
				}
			}
		}

		// One frame in which the key goes down.
		public static void Press(KeyCode pressed)
		{
			key = pressed;
			Step();
			key = KeyCode.None;
		}

		internal static void Add(MonoBehaviour behaviour)
		{
			behaviours.Add(behaviour);
			Call(behaviour, "Awake");
		}

		internal static void Run(IEnumerator routine)
		{
			var running = Wait(routine);
			if (running.MoveNext())
				routines.Add(running);
		}

		private static void Call(object target, string method)
		{
			var info = target.GetType().GetMethod(method, Type.EmptyTypes);
			if (info != null)
				info.Invoke(target, null);
		}

		// Runs the routine to each yield, then waits a frame or, for WaitForSeconds, scaled time.
		private static IEnumerator Wait(IEnumerator routine)
		{
			while (routine.MoveNext())
			{
				var wait = routine.Current as WaitForSeconds;
				float left = wait == null ? 0 : wait.seconds;
				do
				{
					yield return null;
					left -= Time.deltaTime * Time.timeScale;
				} while (left > 0);
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class InputField : Component
	{
		public string text;
	}

	public class Button : Component
	{
		public bool interactable = true;
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem
	{
		public static readonly EventSystem current = new EventSystem();

		public GameObject currentSelectedGameObject { get; private set; }

		public void SetSelectedGameObject(GameObject selected)
		{
			currentSelectedGameObject = selected;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene()
		{
			return new Scene { name = Host.activeScene };
		}

		public static void LoadScene(string sceneName)
		{
			Host.loadedScene = sceneName;
		}
	}
}
