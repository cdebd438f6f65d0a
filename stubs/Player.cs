// Stand-in for the Unity player loop (stand-in only, no Unity type): runs frames of a fixed
// Time.deltaTime with pending Starts, Updates, due Invokes and coroutines, delivers messages by
// name, clones and destroys objects, and clears the scene. Blank (below) stands in for the scene
// and prefab data, which are not written.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		/// <summary>
		/// Every frame advances time by exactly this amount, whereas Unity's Time.deltaTime follows
		/// the real frame rate; for example, Run(1) rounds 1 / 0.02 to 50 frames.
		/// </summary>
		public const float FrameTime = 0.02f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
		static long frameCount;

		internal static double time { get { return frameCount * (double)FrameTime; } }

		public static bool hasQuit { get; internal set; }

		internal class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public double due;
			public float repeat;
		}

		public static void PressKey(KeyCode key)
		{
			Input.keysDown.Add(key);
		}

		public static void Run(float seconds)
		{
			for (long frames = (long)Math.Round(seconds / FrameTime); frames > 0; frames--)
			{
				Frame();
			}
		}

		public static void Frame()
		{
			foreach (Invocation invocation in invokes.Where(i => i.due <= time + 1e-6).ToArray())
			{
				if (!invokes.Contains(invocation))
				{
					continue;
				}
				if (invocation.repeat < 0)
				{
					invokes.Remove(invocation);
				}
				else
				{
					invocation.due = Math.Max(invocation.due + invocation.repeat, time + FrameTime / 2);
				}
				if (!Call(invocation.target, invocation.method))
				{
					Debug.Log("Trying to Invoke method: " + invocation.target.GetType().Name + "." + invocation.method + " couldn't be called.");
				}
			}
			// Invokes come before Update, and scripts that they or a Start add get their Start in the same frame.
			while (Running().Any(b => !b.started))
			{
				foreach (MonoBehaviour behaviour in Running().Where(b => !b.started))
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			foreach (MonoBehaviour behaviour in Running().Where(b => b.started))
			{
				Call(behaviour, "Update");
			}
			foreach (Coroutine coroutine in coroutines.Where(c => c.resumeAt <= time + 1e-6).ToArray())
			{
				Step(coroutine);
			}
			Input.keysDown.Clear();
			frameCount++;
		}

		// Destroys every object and sets the time back to zero, so that the game can start anew.
		public static void Clear()
		{
			foreach (GameObject root in objects.Where(o => o.transform.parent == null).ToArray())
			{
				Destroy(root);
			}
			objects.Clear();
			invokes.Clear();
			coroutines.Clear();
			Input.keysDown.Clear();
			frameCount = 0;
			hasQuit = false;
		}

		// The scripts to run now, each checked again when its turn comes.
		static IEnumerable<MonoBehaviour> Running()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray()
				.Where(b => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy);
		}

		internal static IEnumerable<Component> Components(Type type)
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).Where(c => type.IsInstanceOfType(c) && !c.destroyed);
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float delay, float repeat)
		{
			invokes.Add(new Invocation { target = target, method = method, due = time + delay, repeat = repeat });
		}

		// Calls a message by name, private or public, as Unity does; an exception is logged, not thrown.
		internal static bool Call(MonoBehaviour target, string name, params object[] args)
		{
			if (target.destroyed)
			{
				return false;
			}
			Type type = target.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo[] found))
			{
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type t = type; t != null; t = t.BaseType)
				{
					list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == name));
				}
				methods[(type, name)] = found = list.ToArray();
			}
			MethodInfo method = found.FirstOrDefault(m => m.GetParameters().Length == args.Length) ?? found.FirstOrDefault(m => m.GetParameters().Length == 0);
			if (method == null)
			{
				return false;
			}
			try
			{
				method.Invoke(target, method.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message + "\n" + e.InnerException.StackTrace);
			}
			return true;
		}

		internal static void Awaken(MonoBehaviour behaviour)
		{
			if (!behaviour.awoken)
			{
				behaviour.awoken = true;
				Call(behaviour, "Awake");
			}
			if (behaviour.enabled && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy)
			{
				Call(behaviour, "OnEnable");
			}
		}

		// Awake and OnEnable for everything that the object's activation has made active.
		internal static void Activate(GameObject gameObject)
		{
			foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToArray())
			{
				Awaken(behaviour);
			}
			foreach (Transform child in gameObject.transform.children.ToArray())
			{
				if (child.gameObject.activeSelf)
				{
					Activate(child.gameObject);
				}
			}
		}

		internal static void Deactivate(GameObject gameObject)
		{
			foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToArray())
			{
				coroutines.RemoveAll(c => c.owner == behaviour);
				if (behaviour.awoken && behaviour.enabled)
				{
					Call(behaviour, "OnDisable");
				}
			}
			foreach (Transform child in gameObject.transform.children.ToArray())
			{
				if (child.gameObject.activeSelf)
				{
					Deactivate(child.gameObject);
				}
			}
		}

		/// <summary>
		/// Destruction happens at once, with its OnDisable and OnDestroy calls, whereas Unity's
		/// Object.Destroy waits until after the current Update loop.
		/// </summary>
		internal static void Destroy(Object obj)
		{
			if (obj == null)
			{
				return;
			}
			if (obj is GameObject gameObject)
			{
				if (gameObject.activeInHierarchy)
				{
					Deactivate(gameObject);
				}
				DestroyTree(gameObject);
				gameObject.transform.SetParent(null);
			}
			else if (obj is Component component)
			{
				if (component is MonoBehaviour behaviour && behaviour.awoken && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
				{
					Call(behaviour, "OnDisable");
				}
				DestroyComponent(component);
				component.gameObject.components.Remove(component);
			}
			else
			{
				obj.destroyed = true;
			}
		}

		static void DestroyTree(GameObject gameObject)
		{
			foreach (Component component in gameObject.components.ToArray())
			{
				DestroyComponent(component);
			}
			foreach (Transform child in gameObject.transform.children.ToArray())
			{
				DestroyTree(child.gameObject);
			}
			gameObject.destroyed = true;
			objects.Remove(gameObject);
		}

		// OnDestroy, then the component's invokes and coroutines are dropped.
		static void DestroyComponent(Component component)
		{
			if (component is MonoBehaviour behaviour && behaviour.awoken)
			{
				Call(behaviour, "OnDestroy");
			}
			component.destroyed = true;
			invokes.RemoveAll(i => i.target == component);
			coroutines.RemoveAll(c => c.owner == component);
		}

		/// <summary>
		/// Only WaitForSeconds delays the routine. Any other yielded value resumes it one frame
		/// later, including a nested IEnumerator or Coroutine, which Unity would wait on until it
		/// finishes.
		/// </summary>
		internal static void Step(Coroutine coroutine)
		{
			if (!coroutine.routine.MoveNext())
			{
				coroutines.Remove(coroutine);
				return;
			}
			WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
			coroutine.resumeAt = wait == null ? time + FrameTime : time + wait.seconds;
		}

		// Copies an object tree; references inside it point at the copies, all others stay shared.
		internal static GameObject Clone(GameObject source, Dictionary<Object, Object> clones)
		{
			// All instance fields are copied, private and non-serialized ones too, whereas Unity's
			// Instantiate rebuilds only serialized fields. Arrays of plain values and other
			// non-Object references stay shared with the original rather than being copied.
			List<(Component, Component)> pairs = new List<(Component, Component)>();
			GameObject clone = CloneTree(source, clones, pairs);
			foreach ((Component original, Component copy) in pairs)
			{
				for (Type t = original.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				{
					foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						field.SetValue(copy, CloneValue(field.GetValue(original), clones));
					}
				}
				if (original is Behaviour behaviour)
				{
					((Behaviour)copy).enabled = behaviour.enabled;
				}
			}
			return clone;
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> clones, List<(Component, Component)> pairs)
		{
			GameObject clone = new GameObject(source.name, source.activeSelf, source.blank) { tag = source.tag };
			clones[source] = clone;
			clones[source.transform] = clone.transform;
			clone.transform.localPosition = source.transform.localPosition;
			clone.transform.localScale = source.transform.localScale;
			foreach (Component component in source.components.Where(c => !(c is Transform)))
			{
				Component copy = (Component)Activator.CreateInstance(component.GetType(), true);
				copy.owner = clone;
				clone.components.Add(copy);
				clones[component] = copy;
				pairs.Add((component, copy));
			}
			foreach (Transform child in source.transform.children)
			{
				CloneTree(child.gameObject, clones, pairs).transform.SetParent(clone.transform);
			}
			return clone;
		}

		static object CloneValue(object value, Dictionary<Object, Object> clones)
		{
			if (value is Object obj && clones.TryGetValue(obj, out Object copy))
			{
				return copy;
			}
			if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
			{
				Array copies = (Array)array.Clone();
				for (int i = 0; i < copies.Length; i++)
				{
					copies.SetValue(CloneValue(array.GetValue(i), clones), i);
				}
				return copies;
			}
			return value;
		}
	}

	// Makes blank objects, which stand in for the scene's and the prefabs' data: a blank object
	// holds whatever the code asks of it (missing components and children are added), and a
	// component added to it gets a blank value in each of its public fields that is null.
	public static class Blank
	{
		const int ArrayLength = 10;

		public static GameObject Create(string name)
		{
			return new GameObject(name, true, true);
		}

		internal static void Fill(Component component)
		{
			foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				Type type = field.FieldType;
				if (field.GetValue(component) != null)
				{
					continue;
				}
				if (type == typeof(string))
				{
					field.SetValue(component, field.Name);
				}
				else if (type.IsArray && typeof(Object).IsAssignableFrom(type.GetElementType()))
				{
					Array array = Array.CreateInstance(type.GetElementType(), ArrayLength);
					for (int i = 0; i < ArrayLength; i++)
					{
						array.SetValue(Value(type.GetElementType(), field.Name, component.gameObject), i);
					}
					field.SetValue(component, array);
				}
				else if (typeof(Object).IsAssignableFrom(type))
				{
					field.SetValue(component, Value(type, field.Name, component.gameObject));
				}
			}
		}

		static Object Value(Type type, string name, GameObject owner)
		{
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				GameObject child = Create(name);
				child.transform.SetParent(owner.transform);
				return type == typeof(GameObject) ? child : child.GetComponent(type);
			}
			Object asset = (Object)Activator.CreateInstance(type, true);
			asset.name = name;
			return asset;
		}
	}
}
