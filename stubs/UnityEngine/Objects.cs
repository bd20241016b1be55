// Stand-in for the Unity engine's objects and components: not Unity's own code. Only what the
// scripts call is here; nothing is rendered and no sound is played: what would be seen or heard
// is printed, one line each.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Engine.destroys.Add(obj);
		}

		/// <summary>
		/// Copies the object into the scene as "name(Clone)" and wakes its scripts at once.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			int first = Engine.scene.Count;
			GameObject copy = Engine.Copy((GameObject)original, null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			foreach (MonoBehaviour script in Engine.Scripts(Engine.scene.Skip(first)))
				Engine.Call(script, "Awake");
			return copy;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Engine.scene.OfType<T>().ToArray();
		}
	}

	/// <summary>
	/// A new object joins the loaded scene.
	/// </summary>
	public sealed class GameObject : Object
	{
		public Transform transform;
		public int layer;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			Engine.scene.Add(this);
		}

		public Renderer renderer {
			get { return GetComponent<Renderer>(); }
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public static GameObject Find(string name)
		{
			return Engine.scene.Find(gameObject => gameObject.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public Renderer renderer {
			get { return GetComponent<Renderer>(); }
		}

		public GUITexture guiTexture {
			get { return GetComponent<GUITexture>(); }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal Component Copy()
		{
			return (Component)MemberwiseClone();
		}
	}

	/// <summary>
	/// Positions are relative to the parent; there is no rotation, and scale is only kept.
	/// </summary>
	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = world;
			}
		}

		public Quaternion rotation {
			get { return Quaternion.identity; }
		}

		public Transform Find(string name)
		{
			return children.Find(child => child.gameObject.name == name);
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
			InvokeRepeating(methodName, time, 0);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Invocation { target = this, method = methodName, due = Engine.time + time, repeat = repeatRate });
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(invocation => invocation.target == this && invocation.method == methodName);
		}
	}

	public class HideInInspector : Attribute
	{
	}

	public class Sprite : Object
	{
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class AudioClip : Object
	{
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
	}

	public class AudioListener : Behaviour
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		/// <summary>
		/// Clips have no length here, so none is still playing.
		/// </summary>
		public bool isPlaying {
			get { return false; }
		}

		public void Play()
		{
			PlayOneShot(clip);
		}

		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("audio: " + gameObject.name + " " + clip.name);
		}
	}

	public class Animator : Behaviour
	{
		public void SetTrigger(string name)
		{
			Console.WriteLine("anim: " + gameObject.name + " " + name);
		}

		public void SetBool(string name, bool value)
		{
		}
	}
}
