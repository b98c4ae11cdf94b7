// Stand-in for the Unity engine: only the members called. Nothing is drawn or heard: a sound,
// quitting and a loaded scene print a line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 down => new Vector3(0, -1, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	public struct Color
	{
		public float r, g, b;

		public static Color white => new Color { r = 1, g = 1, b = 1 };
		public static Color grey => new Color { r = .5f, g = .5f, b = .5f };
	}

	public class GameObject
	{
		public string name;
		public Transform transform;
		public bool activeSelf { get; private set; } = true;
		private readonly List<Component> components = new();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
		}
		public void SetActive(bool value) => activeSelf = value;
		// A RectTransform takes the Transform's place.
		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			if (component is Transform added)
			{
				components.Remove(transform);
				transform = added;
			}
			components.Add(component);
			if (component is MonoBehaviour script)
			{
				Engine.Add(script);
			}
			return component;
		}
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = Vector3.one;
	}

	public class RectTransform : Transform
	{
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(string methodName, object value = null)
		{
			var method = GetType().GetMethod(methodName, Engine.Members);
			var routine = new Coroutine { owner = this, steps = (IEnumerator)method.Invoke(this, value == null ? null : new[] { value }) };
			Engine.running.Add(routine);
			routine.Step();
		}
		public void StopAllCoroutines() => Engine.running.RemoveAll(routine => routine.owner == this);
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator steps;
		internal float wake;

		internal void Step()
		{
			if (steps.MoveNext())
			{
				wake = Engine.time + ((steps.Current as WaitForSeconds)?.seconds ?? 0);
			}
			else
			{
				Engine.running.Remove(this);
			}
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	// The engine's loop: Awake on adding, Start before the next frame, coroutines when due.
	public static class Engine
	{
		public static float time;
		internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static readonly List<Coroutine> running = new();
		private static readonly List<MonoBehaviour> toStart = new();

		internal static void Add(MonoBehaviour script)
		{
			// Awake runs at once even on an inactive object, unlike Unity, which waits until the
			// object becomes active.
			script.GetType().GetMethod("Awake", Members)?.Invoke(script, null);
			toStart.Add(script);
		}
		public static void Play(float seconds)
		{
			// Time advances in fixed 0.02 s frames, unlike Unity, whose frame times vary.
			for (float end = time + seconds; time < end; time += 0.02f)
			{
				// Start waits only for activeSelf and ignores enabled, unlike Unity, which also
				// needs the script enabled.
				foreach (var script in toStart.Where(script => script.gameObject.activeSelf).ToList())
				{
					toStart.Remove(script);
					script.GetType().GetMethod("Start", Members)?.Invoke(script, null);
				}
				// Coroutines keep stepping after their object is deactivated, unlike Unity, which
				// stops them.
				foreach (var routine in running.ToList())
				{
					if (routine.wake <= time && running.Contains(routine))
					{
						routine.Step();
					}
				}
			}
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;

		public void Play() => isPlaying = true;
	}

	public class AudioClip
	{
		public string name;
	}

	public class AudioSource : Component
	{
		public AudioClip clip;

		public void Play() => Debug.Log("sound: " + clip.name);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		public static bool quitting;

		public static void Quit()
		{
			quitting = true;
			Debug.Log("the game quits");
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Component
	{
		public Color color;
	}

	public class ScrollRect : Component
	{
		public RectTransform content;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
	}

	public static class SceneManager
	{
		private static Scene active;

		public static void LoadScene(int sceneBuildIndex)
		{
			// Only the index is recorded and every object stays in place, unlike Unity, which
			// replaces the loaded scene.
			active.buildIndex = sceneBuildIndex;
			Debug.Log("scene " + sceneBuildIndex + " loaded");
		}
		public static Scene GetActiveScene() => active;
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public Vector3 position;
		public GameObject pointerEnter;
	}

	public interface IBeginDragHandler
	{
		void OnBeginDrag(PointerEventData eventData);
	}

	public interface IDragHandler
	{
		void OnDrag(PointerEventData eventData);
	}

	public interface IEndDragHandler
	{
		void OnEndDrag(PointerEventData eventData);
	}
}
