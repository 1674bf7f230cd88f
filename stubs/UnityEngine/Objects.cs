// Stand-in for Unity: objects, components and transforms, with only the members the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objName;
		internal bool destroyed;

		public virtual string name { get { return objName; } set { objName = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object u ? this == u : o == null && IsNull(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		/// <summary>
		/// Only a GameObject can be cloned here; Unity's Instantiate also takes a component and
		/// returns the clone's matching component, but this cast throws for one.
		/// </summary>
		public static Object Instantiate(Object original) { return Engine.Clone((GameObject)original); }
		public static void Destroy(Object obj) { Engine.Destroy(obj); }
		public static void DontDestroyOnLoad(Object target) { Engine.Keep(target); }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, kept, prefab;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name = "New Game Object") : this(name, true) { }
		internal GameObject(string name, bool register)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			if (register) Engine.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			active = value;
			if (value) Engine.AwakeTree(this);
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components) if (c is T t && !c.destroyed) return t;
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Engine.Added(c);
			return c;
		}

		public static GameObject Find(string name) { return Engine.Find(name); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		// The messages the engine sends, looked up once a type, as Unity finds them by name.
		internal class Messages
		{
			/// <summary>
			/// Only these six messages are looked up; Unity also sends others, such as OnEnable,
			/// LateUpdate and OnDestroy.
			/// </summary>
			public MethodInfo Awake, Start, Update, Enter, Stay, Exit;
		}
		static readonly Dictionary<Type, Messages> messages = new Dictionary<Type, Messages>();

		internal Messages Msg
		{
			get
			{
				Type t = GetType();
				if (!messages.TryGetValue(t, out Messages m))
				{
					const BindingFlags f = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
					m = new Messages
					{
						Awake = t.GetMethod("Awake", f, Type.EmptyTypes),
						Start = t.GetMethod("Start", f, Type.EmptyTypes),
						Update = t.GetMethod("Update", f, Type.EmptyTypes),
						Enter = t.GetMethod("OnTriggerEnter2D", f, new[] { typeof(Collider2D) }),
						Stay = t.GetMethod("OnTriggerStay2D", f, new[] { typeof(Collider2D) }),
						Exit = t.GetMethod("OnTriggerExit2D", f, new[] { typeof(Collider2D) }),
					};
					messages[t] = m;
				}
				return m;
			}
		}
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTR;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		float angle;

		public Transform parent
		{
			get { return parentTR; }
			set
			{
				Vector3 world = position;
				if (parentTR != null) parentTR.children.Remove(this);
				parentTR = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}

		public Vector3 position
		{
			// The parent's rotation and scale are not applied as Unity applies them; the world
			// position is only the sum of the local positions.
			get { return parentTR == null ? localPosition : parentTR.position + localPosition; }
			set { localPosition = parentTR == null ? value : value - parentTR.position; }
		}

		public Vector3 lossyScale
		{
			get
			{
				Vector3 p = parentTR == null ? new Vector3(1, 1, 1) : parentTR.lossyScale;
				return new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
			}
		}

		public Quaternion rotation { get { return Quaternion.Euler(0, 0, angle); } set { angle = value.eulerAngles.z; } }
		public Vector3 eulerAngles { get { return new Vector3(0, 0, angle); } }
		/// <summary>
		/// Only the z angle is kept and turned; Unity rotates about all three axes.
		/// </summary>
		public void Rotate(Vector3 euler) { angle = (angle + euler.z) % 360f; }

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }
	}
}
