// Stand-in for the Unity engine: not Unity's own class. It holds the loaded scene and runs its frames,
// and the host (example/) registers the scenes, feeds input and reads the preferences through it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<(string name, Action build)> levels;
		public static string[] layers;
		public static List<GameObject> scene;
		public static SortedDictionary<string, int> prefs;
		public static string click;
		public static bool quit;
		internal static bool draw;
		internal static float angle;
		internal static double time;
		internal static int pendingLevel;
		internal static System.Random random;
		internal static List<Invocation> invokes;
		internal static List<Object> destroys;
		static HashSet<(Collider2D, Collider2D)> touching;

		static Engine()
		{
			Reset();
		}

		/// <summary>
		/// Empties the scene, the preferences, the input and the clock, as at a new start.
		/// </summary>
		public static void Reset()
		{
			levels = new List<(string, Action)>();
			layers = new string[0];
			scene = new List<GameObject>();
			prefs = new SortedDictionary<string, int>();
			click = null;
			quit = false;
			time = 0;
			pendingLevel = -1;
			random = new System.Random(1);
			invokes = new List<Invocation>();
			destroys = new List<Object>();
			touching = new HashSet<(Collider2D, Collider2D)>();
			Input.touches = new Touch[0];
			Event.current = new Event();
			Social.Active = null;
		}

		public static void Load(string name)
		{
			Load(levels.FindIndex(level => level.name == name));
		}

		/// <summary>
		/// Replaces the scene with a new build of the level, then wakes and starts its scripts.
		/// </summary>
		static void Load(int index)
		{
			Console.WriteLine("load level: " + levels[index].name);
			scene.Clear();
			invokes.Clear();
			destroys.Clear();
			touching.Clear();
			pendingLevel = -1;
			Application.loadedLevel = index;
			levels[index].build();
			foreach (MonoBehaviour script in Scripts(scene))
				Call(script, "Awake");
			Start();
		}

		/// <summary>
		/// One frame, in Unity's order; draw prints what OnGUI draws.
		/// </summary>
		public static void Frame(bool draw)
		{
			time += Time.deltaTime;
			Start();
			foreach (MonoBehaviour script in Scripts(scene))
				Call(script, "FixedUpdate");
			Triggers();
			foreach (MonoBehaviour script in Scripts(scene))
				Call(script, "Update");
			foreach (Invocation invocation in invokes.ToArray()) {
				if (invokes.Contains(invocation) && invocation.due <= time + 1e-6) {
					if (invocation.repeat > 0)
						invocation.due += invocation.repeat;
					else
						invokes.Remove(invocation);
					Call(invocation.target, invocation.method);
				}
			}
			Engine.draw = draw;
			angle = 0;
			foreach (MonoBehaviour script in Scripts(scene))
				Call(script, "OnGUI");
			Engine.draw = false;
			click = null;
			foreach (Object target in destroys) {
				GameObject gameObject = target as GameObject;
				if (gameObject != null)
					Remove(gameObject);
				else
					Remove((Component)target);
			}
			destroys.Clear();
			if (pendingLevel >= 0)
				Load(pendingLevel);
		}

		/// <summary>
		/// Sends a message to every script of the object that has a method of that name.
		/// </summary>
		public static void Send(GameObject gameObject, string method, params object[] args)
		{
			foreach (MonoBehaviour script in Scripts(new[] { gameObject }))
				Call(script, method, args);
		}

		internal static void Call(MonoBehaviour script, string method, params object[] args)
		{
			MethodInfo info = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info != null)
				info.Invoke(script, info.GetParameters().Length == 0 ? null : args);
		}

		internal static MonoBehaviour[] Scripts(IEnumerable<GameObject> gameObjects)
		{
			return gameObjects.ToArray().SelectMany(gameObject => gameObject.components.OfType<MonoBehaviour>()).ToArray();
		}

		static void Start()
		{
			foreach (MonoBehaviour script in Scripts(scene)) {
				if (!script.started) {
					script.started = true;
					Call(script, "Start");
				}
			}
		}

		/// <summary>
		/// A trigger hears OnTriggerEnter2D once when another collider starts to overlap it.
		/// </summary>
		static void Triggers()
		{
			BoxCollider2D[] boxes = scene.SelectMany(gameObject => gameObject.components.OfType<BoxCollider2D>()).ToArray();
			foreach (BoxCollider2D trigger in boxes.Where(box => box.isTrigger)) {
				foreach (BoxCollider2D other in boxes.Where(box => box.gameObject != trigger.gameObject)) {
					if (!trigger.Overlaps(other))
						touching.Remove((trigger, other));
					else if (touching.Add((trigger, other)))
						Send(trigger.gameObject, "OnTriggerEnter2D", other);
				}
			}
		}

		static void Remove(Component component)
		{
			component.gameObject.components.Remove(component);
			invokes.RemoveAll(invocation => invocation.target == component);
		}

		static void Remove(GameObject gameObject)
		{
			gameObject.transform.parent = null;
			foreach (Transform child in gameObject.transform.children.ToArray())
				Remove(child.gameObject);
			scene.Remove(gameObject);
			invokes.RemoveAll(invocation => invocation.target.gameObject == gameObject);
		}

		/// <summary>
		/// A copy of the object and its children, with its components' field values, in the scene.
		/// </summary>
		internal static GameObject Copy(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(original.name);
			copy.layer = original.layer;
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component component in original.components) {
				Component clone = component.Copy();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			foreach (Transform child in original.transform.children)
				Copy(child.gameObject, copy.transform);
			return copy;
		}
	}

	class Invocation
	{
		public MonoBehaviour target;
		public string method;
		public double due;
		public float repeat;
	}
}
