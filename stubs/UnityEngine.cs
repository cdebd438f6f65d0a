// Stand-in for the Unity engine (UnityEngine): the object model, components, transforms and the
// lifecycle messages that the game's scripts rely on. Frames, invokes and coroutines are run by
// Player (Player.cs); nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.destroyed;
		}

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			return IsNull(a) ? IsNull(b) : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Object o ? this == o : other == null && destroyed;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// This stub returns only the name, whereas Unity's ToString also appends the type in
		/// parentheses.
		/// </summary>
		public override string ToString()
		{
			return name;
		}

		public static void Destroy(Object obj)
		{
			Player.Destroy(obj);
		}

		public static Object FindObjectOfType(Type type)
		{
			return Player.Components(type).FirstOrDefault();
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}

		public static Object Instantiate(Object original)
		{
			Component component = original as Component;
			GameObject source = component != null ? component.gameObject : (GameObject)original;
			Dictionary<Object, Object> clones = new Dictionary<Object, Object>();
			GameObject clone = Player.Clone(source, clones);
			clone.name = source.name + "(Clone)";
			if (clone.activeInHierarchy)
			{
				Player.Activate(clone);
			}
			return clones[original];
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool blank;
		bool active = true;

		public string tag { get; set; } = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public GameObject(string name)
		{
			this.name = name;
			transform = new RectTransform { owner = this };
			components.Add(transform);
			Player.objects.Add(this);
		}

		internal GameObject(string name, bool active, bool blank) : this(name)
		{
			this.active = active;
			this.blank = blank;
		}

		public void SetActive(bool value)
		{
			if (value == active)
			{
				return;
			}
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy)
			{
				if (value)
				{
					Player.Activate(this);
				}
				else
				{
					Player.Deactivate(this);
				}
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type, true);
			component.owner = this;
			components.Add(component);
			if (blank)
			{
				Blank.Fill(component);
			}
			if (activeInHierarchy && component is MonoBehaviour behaviour)
			{
				Player.Awaken(behaviour);
			}
			return component;
		}

		// A blank object holds whatever is asked of it: a missing component is added.
		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			Component found = components.FirstOrDefault(c => type.IsInstanceOfType(c));
			return found == null && blank ? AddComponent(type) : found;
		}

		/// <summary>
		/// The name must match exactly in this stub, whereas Unity also accepts a slash-separated
		/// path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Player.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Player.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
		}

		// Calls the named method, private or public, on every script of this object.
		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
			{
				received |= Player.Call(behaviour, methodName, value);
			}
			if (!received)
			{
				Debug.Log("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }

		public T GetComponent<T>() where T : Component
		{
			return owner.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (value == isEnabled)
				{
					return;
				}
				isEnabled = value;
				if (this is MonoBehaviour behaviour && behaviour.awoken && gameObject.activeInHierarchy)
				{
					Player.Call(behaviour, value ? "OnEnable" : "OnDisable");
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Player.AddInvoke(this, methodName, time, -1);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Player.AddInvoke(this, methodName, time, repeatRate);
		}

		public void CancelInvoke(string methodName)
		{
			Player.invokes.RemoveAll(i => i.target == this && i.method == methodName);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = this, routine = routine };
			Player.coroutines.Add(coroutine);
			Player.Step(coroutine);
			return coroutine;
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double resumeAt;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	// Every object's transform is a RectTransform here, as on a UI canvas. There is no rotation.
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent { get; private set; }
		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public int childCount { get { return children.Count; } }

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.TransformPoint(localPosition); }
			set { localPosition = parent == null ? value : parent.InverseTransformPoint(value); }
		}

		// A blank object's missing children are added as blank ones.
		public Transform GetChild(int index)
		{
			while (gameObject.blank && children.Count <= index)
			{
				new GameObject("Child" + children.Count, true, true).transform.SetParent(this);
			}
			return children[index];
		}

		/// <summary>
		/// This stub keeps localPosition as it was, so the world position moves with the new
		/// parent, whereas Unity's one-argument SetParent keeps the world position.
		/// </summary>
		public void SetParent(Transform newParent)
		{
			if (parent != null)
			{
				parent.children.Remove(this);
			}
			parent = newParent;
			if (newParent != null)
			{
				newParent.children.Add(this);
			}
		}

		public Vector3 TransformPoint(Vector3 point)
		{
			Vector3 local = localPosition + Vector3.Scale(localScale, point);
			return parent == null ? local : parent.TransformPoint(local);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 local = (parent == null ? point : parent.InverseTransformPoint(point)) - localPosition;
			return new Vector3(Divide(local.x, localScale.x), Divide(local.y, localScale.y), Divide(local.z, localScale.z));
		}

		static float Divide(float value, float scale)
		{
			return scale == 0 ? 0 : value / scale;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta { get; set; }
	}

	public static class RectTransformUtility
	{
		/// <summary>
		/// This stub ignores the camera and always returns true, whereas Unity projects through the
		/// camera and returns false when the point misses the rectangle's plane.
		/// </summary>
		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			localPoint = rect.InverseTransformPoint(screenPoint);
			return true;
		}
	}

	public class Camera : Behaviour
	{
	}

	public class Canvas : Behaviour
	{
		public Camera worldCamera { get; set; }
	}

	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
	}

	public class Rigidbody2D : Component
	{
		public float gravityScale { get; set; } = 1f;
	}

	public class ParticleSystem : Component
	{
	}

	public class Sprite : Object
	{
		internal Vector2 size = new Vector2(100, 100);
	}

	public class Material : Object
	{
		internal Material()
		{
		}

		public Material(Material source)
		{
			name = source.name;
			renderQueue = source.renderQueue;
		}

		public int renderQueue { get; set; }
	}

	public class Renderer : Component
	{
		public Material sharedMaterial { get; set; }

		/// <summary>
		/// This stub hands back the shared material itself, whereas Unity's getter first makes a
		/// copy of the shared material for this renderer.
		/// </summary>
		public Material material
		{
			get { return sharedMaterial; }
			set { sharedMaterial = value; }
		}
	}

	public class AudioClip : Object
	{
		// Placeholder clips are one second of silence.
		public float length { get; internal set; } = 1f;
	}

	public static class AudioListener
	{
		public static float volume { get; set; } = 1f;
	}

	public class AudioSource : Behaviour
	{
		double playedAt;
		bool playing;

		public float volume { get; set; } = 1f;
		public bool mute { get; set; }
		public AudioClip clip { get; set; }
		public bool isPlaying { get { return playing && clip != null && Time.time < playedAt + clip.length; } }

		public void Play()
		{
			playing = true;
			playedAt = Time.time;
			Debug.Log("Audio " + name + " plays " + clip);
		}

		public void Stop()
		{
			playing = false;
		}

		public void PlayOneShot(AudioClip oneShot)
		{
			Debug.Log("Audio " + name + " plays once " + oneShot);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public enum RuntimePlatform
	{
		OSXPlayer = 1,
		IPhonePlayer = 8,
		LinuxPlayer = 13
	}

	public static class Application
	{
		/// <summary>
		/// This stub always reports a Linux player, whereas Unity reports the platform it actually
		/// runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		// The host would open the address; here it is logged.
		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
		}

		public static void Quit()
		{
			PlayerPrefs.Save();
			Player.hasQuit = true;
		}
	}

	public static class Time
	{
		public static float deltaTime { get { return Player.FrameTime; } }
		public static float time { get { return (float)Player.time; } }
	}

	public enum KeyCode
	{
		Escape = 27
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get; set; }

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}
	}
}
