// Stand-in for Unity: the engine's own loop, as Unity orders it (Awake, Start, Update, trigger contacts,
// destroys, scene loads), and the log where the stand-in prints what happens. Not part of Unity's API:
// the stand-in player (stubs/UnityPlayer) drives it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Object> destroyQueue = new List<Object>();
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
		static string pendingScene;
		static bool loading;

		public static TextWriter Out = Console.Out;
		// Builds the objects of a scene by name; set by the player.
		public static Action<string> SceneBuilder;
		public static string SceneName { get; private set; }
		public static int FrameCount { get; private set; }

		public static void Log(string line) { Out.WriteLine(line); }

		public static IEnumerable<GameObject> Objects { get { return objects; } }

		internal static void Add(GameObject go) { objects.Add(go); }

		internal static void Added(Component c)
		{
			if (!loading && !c.gameObject.prefab && c is MonoBehaviour mb && c.gameObject.activeInHierarchy) CallAwake(mb);
		}

		// Builds prefabs: objects made here get no Awake until they are instantiated.
		public static void BuildPrefabs(Action build)
		{
			loading = true;
			try
			{
				build();
			}
			finally
			{
				loading = false;
			}
		}

		public static void RegisterPrefab(string path, GameObject go)
		{
			SetPrefab(go);
			FillPlaceholders(go);
			prefabs[path] = go;
		}

		static void SetPrefab(GameObject go)
		{
			objects.Remove(go);
			go.prefab = true;
			foreach (Transform child in go.transform.children) SetPrefab(child.gameObject);
		}

		internal static GameObject Prefab(string path) { return prefabs.TryGetValue(path, out GameObject go) ? go : null; }

		internal static GameObject Find(string name)
		{
			foreach (GameObject go in objects)
			{
				if (!go.destroyed && go.name == name && go.activeInHierarchy) return go;
			}
			return null;
		}

		// Finds an object by name or tag, active or not (for the player's commands).
		public static GameObject FindAny(string nameOrTag)
		{
			GameObject found = Find(nameOrTag);
			if (found != null) return found;
			foreach (GameObject go in objects) if (!go.destroyed && go.activeInHierarchy && go.tag == nameOrTag) return go;
			foreach (GameObject go in objects) if (!go.destroyed && go.name == nameOrTag) return go;
			return null;
		}

		// Instantiate: a copy of the object and its children, with copies of its components' fields.
		internal static GameObject Clone(GameObject original)
		{
			GameObject copy = CloneTree(original, null);
			if (copy.activeInHierarchy) AwakeTree(copy);
			return copy;
		}

		static GameObject CloneTree(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(original.name + (parent == null ? "(Clone)" : ""));
			copy.tag = original.tag;
			copy.layer = original.layer;
			copy.active = original.active;
			Transform tr = copy.transform, otr = original.transform;
			if (parent != null) tr.parent = parent;
			tr.localPosition = otr.localPosition;
			tr.localScale = otr.localScale;
			tr.rotation = otr.rotation;
			foreach (Component c in original.components)
			{
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType());
				n.gameObject = copy;
				CopyFields(c, n);
				copy.components.Add(n);
			}
			foreach (Transform child in otr.children) CloneTree(child.gameObject, tr);
			return copy;
		}

		// Copies what Unity serializes: public fields and [SerializeField] ones, arrays as new arrays.
		static void CopyFields(Component from, Component to)
		{
			for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsNotSerialized || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
					object v = f.GetValue(from);
					// Only arrays get new copies; a List or a serializable class object stays
					// shared with the original, and a reference to an object inside the copied
					// tree still points into the original, while Unity's Instantiate makes fresh
					// copies and points such references at the clone.
					if (v is Array a) v = a.Clone();
					f.SetValue(to, v);
				}
			}
		}

		internal static void Destroy(Object obj)
		{
			if (!ReferenceEquals(obj, null) && !destroyQueue.Contains(obj)) destroyQueue.Add(obj);
		}

		internal static void Keep(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.kept = true;
		}

		static void DestroyNow(GameObject go)
		{
			// No OnDestroy is sent here, while Unity sends OnDestroy to each script of a destroyed
			// object.
			if (go.destroyed) return;
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			objects.Remove(go);
		}

		static void CallAwake(MonoBehaviour mb)
		{
			if (mb.awoken) return;
			mb.awoken = true;
			Call(mb, mb.Msg.Awake, null);
		}

		internal static void AwakeTree(GameObject go)
		{
			if (go.prefab || loading || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour mb) CallAwake(mb);
			foreach (Transform child in go.transform.children.ToArray()) AwakeTree(child.gameObject);
		}

		// An exception in a script is printed and the frame goes on, as in Unity.
		static void Call(MonoBehaviour mb, MethodInfo m, object arg)
		{
			if (m == null || mb.destroyed) return;
			try
			{
				m.Invoke(mb, arg == null ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Exception inner = e.InnerException ?? e;
				Log("exception in " + mb.GetType().Name + "." + m.Name + " on " + mb.gameObject.name + ": " + inner.GetType().Name + ": " + inner.Message);
			}
		}

		// Empties the engine, as at a new start of the player.
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) DestroyNow(go);
			objects.Clear();
			prefabs.Clear();
			destroyQueue.Clear();
			contacts.Clear();
			pendingScene = null;
			FrameCount = 0;
			Input.Reset();
		}

		public static void LoadScene(string name) { pendingScene = name; }

		// Replaces every object not kept by DontDestroyOnLoad with the objects of the named scene.
		public static void LoadSceneNow(string name)
		{
			pendingScene = null;
			foreach (GameObject go in objects.ToArray()) if (!go.kept && go.transform.parent == null) DestroyNow(go);
			contacts.Clear();
			SceneName = name;
			Log("scene: " + name);
			loading = true;
			try
			{
				SceneBuilder?.Invoke(name);
			}
			finally
			{
				loading = false;
			}
			foreach (GameObject go in objects.ToArray()) FillPlaceholders(go);
			foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) AwakeTree(go);
		}

		// One frame: Start where not yet started, Update, trigger contacts, destroys, then a requested scene load.
		public static void Frame()
		{
			FrameCount++;
			List<MonoBehaviour> live = Behaviours();
			foreach (MonoBehaviour mb in live)
			{
				if (!mb.started && Runs(mb))
				{
					mb.started = true;
					Call(mb, mb.Msg.Start, null);
				}
			}
			foreach (MonoBehaviour mb in live) if (mb.started && Runs(mb)) Call(mb, mb.Msg.Update, null);
			Triggers();
			foreach (Object o in destroyQueue.ToArray())
			{
				if (o is GameObject go) DestroyNow(go);
				else if (o is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
			}
			destroyQueue.Clear();
			Input.EndFrame();
			if (pendingScene != null) LoadSceneNow(pendingScene);
		}

		static bool Runs(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects)
			{
				if (go.components.Count == 1) continue;
				foreach (Component c in go.components) if (c is MonoBehaviour mb) list.Add(mb);
			}
			return list;
		}

		internal static List<BoxCollider2D> ActiveColliders()
		{
			List<BoxCollider2D> list = new List<BoxCollider2D>();
			foreach (GameObject go in objects)
			{
				if (go.destroyed || go.components.Count == 1) continue;
				foreach (Component c in go.components)
				{
					if (c is BoxCollider2D b && b.enabled && !b.destroyed && go.activeInHierarchy) list.Add(b);
				}
			}
			return list;
		}

		static void Triggers()
		{
			List<BoxCollider2D> cols = ActiveColliders();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < cols.Count; i++)
			{
				for (int j = i + 1; j < cols.Count; j++)
				{
					// Any two overlapping enabled box colliders on different objects get trigger
					// messages, with no isTrigger or Rigidbody2D check, and only after Update;
					// Unity needs a trigger and a Rigidbody2D and sends these from its physics
					// step, before Update.
					if (cols[i].gameObject != cols[j].gameObject && cols[i].Overlaps(cols[j])) now.Add((cols[i], cols[j]));
				}
			}
			foreach (var pair in now)
			{
				bool stay = contacts.Contains(pair);
				Send(pair.Item1, pair.Item2, stay ? 1 : 0);
			}
			foreach (var pair in contacts)
			{
				if (!now.Contains(pair) && !pair.Item1.destroyed && !pair.Item2.destroyed) Send(pair.Item1, pair.Item2, 2);
			}
			contacts = now;
		}

		static void Send(Collider2D a, Collider2D b, int kind)
		{
			foreach (Component c in a.gameObject.components.ToArray()) if (c is MonoBehaviour mb && Runs(mb)) Call(mb, Pick(mb, kind), b);
			foreach (Component c in b.gameObject.components.ToArray()) if (c is MonoBehaviour mb && Runs(mb)) Call(mb, Pick(mb, kind), a);
		}

		static MethodInfo Pick(MonoBehaviour mb, int kind)
		{
			return kind == 0 ? mb.Msg.Enter : kind == 1 ? mb.Msg.Stay : mb.Msg.Exit;
		}

		// A public Sprite[] or AudioClip[] left unset (or with empty slots) gets blank placeholders named after the field.
		static void FillPlaceholders(GameObject go)
		{
			foreach (Component c in go.components)
			{
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				{
					if (f.FieldType == typeof(Sprite[])) f.SetValue(c, Fill((Sprite[])f.GetValue(c), f.Name, n => new Sprite(n)));
					else if (f.FieldType == typeof(AudioClip[])) f.SetValue(c, Fill((AudioClip[])f.GetValue(c), f.Name, n => new AudioClip(n)));
				}
			}
			foreach (Transform child in go.transform.children) FillPlaceholders(child.gameObject);
		}

		static T[] Fill<T>(T[] array, string field, Func<string, T> make) where T : Object
		{
			if (array == null || array.Length == 0) array = new T[256];
			for (int i = 0; i < array.Length; i++) if (array[i] == null) array[i] = make(field + "_" + i);
			return array;
		}
	}
}
