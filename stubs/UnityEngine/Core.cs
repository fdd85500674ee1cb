// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour and
// MonoBehaviour. Only what the game's scripts call; the messages they receive are sent by PlayerLoop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>Marks the object for removal at the end of the frame, as Unity does.</summary>
		public static void Destroy(Object obj)
		{
			if (obj) PlayerLoop.pendingDestroy.Add(obj);
		}

		/// <summary>Clones a GameObject (or a component's GameObject) with its children and components;
		/// references inside the copied hierarchy are pointed at the copies.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component c ? c.gameObject : (GameObject)original;
			var map = new Dictionary<Object, Object>();
			GameObject copy = Clone(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (Component component in map.Values.OfType<MonoBehaviour>())
			{
				for (Type t = component.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						// Only fields that directly hold an Object are pointed at the copies in
						// this stub, while Unity also remaps references held in serialized arrays
						// and lists.
						if (f.GetValue(component) is Object value && map.TryGetValue(value, out Object mapped)) f.SetValue(component, mapped);
					}
				}
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			PlayerLoop.Sync(copy);
			return original is Component ? map[original] : copy;
		}

		static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name) { tag = source.tag };
			copy.active = source.active;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.SetParent(parent);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component component in source.components.Where(k => !(k is Transform) && !k.destroyed))
			{
				var clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				if (clone is MonoBehaviour m) m.awoken = m.started = m.live = false;
				copy.components.Add(clone);
				map[component] = clone;
			}
			foreach (Transform child in source.transform.children) Clone(child.gameObject, copy.transform, map);
			return copy;
		}

		/// <summary>Every live component of type T on an active GameObject.</summary>
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return PlayerLoop.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().Where(k => k).ToArray();
		}

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		/// <summary>
		/// Any string is taken as a tag in this stub, unlike Unity, which throws when a tag not
		/// defined in the project is set.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			PlayerLoop.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>Activating sends Awake (first time) and OnEnable below it; deactivating sends OnDisable.</summary>
		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			PlayerLoop.Sync(this);
		}

		public T GetComponent<T>()
		{
			return components.Where(k => !k.destroyed).OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			PlayerLoop.Sync(this);
			return component;
		}

		/// <summary>This object's component, else the first one found depth first among its children.</summary>
		public T GetComponentInChildren<T>()
		{
			T found = GetComponent<T>();
			if (found != null) return found;
			// Inactive children are searched too in this stub, whereas Unity's
			// GetComponentInChildren without includeInactive returns a component only from an
			// active GameObject.
			foreach (Transform child in transform.children)
			{
				found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return default(T);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			return PlayerLoop.Objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		/// <summary>Switching a script on or off sends OnEnable or OnDisable (and a first Start later).</summary>
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				PlayerLoop.Sync(gameObject);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, live;

		/// <summary>Runs the routine to its first yield now; PlayerLoop resumes it on later frames.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var coroutine = new Coroutine { owner = this, routine = routine, frame = PlayerLoop.frameCount };
			if (coroutine.Step()) PlayerLoop.coroutines.Add(coroutine);
			return coroutine;
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal int frame;
		float resumeAt;

		internal bool Ready
		{
			get
			{
				if (frame == PlayerLoop.frameCount) return false;
				object current = routine.Current;
				if (current is WWW www) return www.isDone;
				if (current is Coroutine inner) return inner.done;
				return Time.time >= resumeAt;
			}
		}

		/// <summary>Advances the routine; false once it has ended.</summary>
		internal bool Step()
		{
			done = !routine.MoveNext();
			if (!done && routine.Current is WaitForSeconds wait) resumeAt = Time.time + wait.seconds;
			else resumeAt = Time.time;
			return !done;
		}
	}
}
