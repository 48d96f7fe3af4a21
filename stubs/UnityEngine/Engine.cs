// Stand-in for the part of the Unity engine that runs a game: the level registry behind
// Application.LoadLevel, the frame loop in Unity's callback order (Awake/OnEnable, Start,
// FixedUpdate with the physics step, Update, Invoke and coroutines, LateUpdate, one OnGUI pass,
// destroys, level loads), prefab building and Instantiate's cloning. The host drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public object wait;
			public int frame;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static bool buildingPrefab;
		internal static bool buildingLevel;
		static readonly List<Component> sleeping = new List<Component>();
		static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		static readonly List<string> levelNames = new List<string>();
		static string pendingLevel;
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		/// <summary>Set by Application.Quit.</summary>
		public static bool quit;

		/// <summary>The seconds one frame advances: Unity's fixed step, one physics step a frame.</summary>
		public const float FrameTime = 0.02f;

		/// <summary>Starts a new game session: no objects, levels, prefabs or time; preferences are read anew.</summary>
		public static void Reset()
		{
			objects.Clear();
			destroyQueue.Clear();
			levels.Clear();
			levelNames.Clear();
			prefabs.Clear();
			pendingLevel = null;
			quit = false;
			Time.time = 0f;
			Time.timeScale = 1f;
			Time.levelStart = 0f;
			PlayerPrefs.Reload();
			Network.peerType = NetworkPeerType.Disconnected;
			Physics.touching.Clear();
			GUI.records.Clear();
			Input.touchesNext.Clear();
			Input.holdKeys.Clear();
		}

		/// <summary>Registers a level builder under a name; its build index is the order of registration.</summary>
		public static void RegisterLevel(string name, Action builder)
		{
			levels[name] = builder;
			levelNames.Add(name);
		}

		/// <summary>Builds a prefab: objects made inside the builder stay out of the scene until cloned.</summary>
		public static GameObject Prefab(string name, Func<GameObject> builder)
		{
			bool was = buildingPrefab;
			buildingPrefab = true;
			GameObject prefab = builder();
			buildingPrefab = was;
			prefab.name = name;
			prefabs[name] = prefab;
			return prefab;
		}

		/// <summary>The prefab registered under a name, as Network.Instantiate finds it on another peer.</summary>
		public static GameObject FindPrefab(string name)
		{
			GameObject prefab;
			return prefabs.TryGetValue(name, out prefab) ? prefab : null;
		}

		public static IEnumerable<GameObject> Objects
		{
			get { return objects.ToArray(); }
		}

		internal static void RequestLevel(string name)
		{
			pendingLevel = name;
		}

		internal static string LevelName(int index)
		{
			return levelNames[index];
		}

		/// <summary>Loads a level at once: destroys all but DontDestroyOnLoad objects, then builds it.</summary>
		public static void LoadLevel(string name)
		{
			pendingLevel = null;
			foreach (GameObject go in objects.ToArray())
				if (!go.transform.root.gameObject.keepOnLoad)
					DestroyNow(go);
			Application.loadedLevelName = name;
			Time.levelStart = Time.time;
			int before = objects.Count;
			buildingLevel = true;
			try
			{
				levels[name]();
			}
			finally
			{
				buildingLevel = false;
			}
			Network.LevelLoaded(levelNames.IndexOf(name), objects.GetRange(before, objects.Count - before));
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour mb && !mb.awoken)
							Wake(c);
		}

		/// <summary>Runs one frame as Unity does.</summary>
		public static void Frame()
		{
			Time.BeginFrame();
			Input.BeginFrame();
			StartPending();
			// Each frame runs exactly one FixedUpdate and physics step, and Time.fixedDeltaTime is
			// never read; Unity runs as many fixed steps as the elapsed time calls for, which may
			// be none or several in one frame.
			if (Time.timeScale > 0f)
			{
				Time.inFixedStep = true;
				foreach (MonoBehaviour mb in Live())
					Call(mb, "FixedUpdate");
				Physics.Step();
				Resume(typeof(WaitForFixedUpdate));
				Time.inFixedStep = false;
			}
			Network.Poll();
			StartPending();
			foreach (MonoBehaviour mb in Live())
				Call(mb, "Update");
			RunInvokes();
			Resume(null);
			foreach (MonoBehaviour mb in Live())
				Call(mb, "LateUpdate");
			GUI.BeginFrame();
			foreach (MonoBehaviour mb in Live())
				Call(mb, "OnGUI");
			GUI.EndFrame();
			Resume(typeof(WaitForEndOfFrame));
			Input.EndFrame();
			ProcessDestroys();
			if (pendingLevel != null)
				LoadLevel(pendingLevel);
		}

		/// <summary>Start, once, before a script's first update.</summary>
		static void StartPending()
		{
			foreach (MonoBehaviour mb in Live())
				if (!mb.started)
				{
					mb.started = true;
					Call(mb, "Start");
				}
		}

		static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour mb && mb.awoken && mb.isEnabled && !mb.destroyed)
							live.Add(mb);
			return live;
		}

		static void RunInvokes()
		{
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || mb.destroyed || !go.activeInHierarchy)
						continue;
					foreach (KeyValuePair<float, string> due in mb.invokes.ToArray())
						if (due.Key <= Time.time)
						{
							mb.invokes.Remove(due);
							Call(mb, due.Value);
						}
				}
		}

		static void Resume(Type waitType)
		{
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || mb.destroyed || !go.activeInHierarchy)
						continue;
					foreach (Routine r in mb.routines.ToArray())
					{
						Type current = r.wait == null ? null : r.wait.GetType();
						if (current == waitType && r.frame != Time.frameCount)
							Step(r);
					}
				}
		}

		internal static void Step(Routine r)
		{
			r.frame = Time.frameCount;
			try
			{
				if (r.body.MoveNext())
					r.wait = r.body.Current;
				else
					r.owner.routines.Remove(r);
			}
			catch (Exception e)
			{
				r.owner.routines.Remove(r);
				Report(r.owner, "coroutine", e);
			}
		}

		/// <summary>Awake, then OnEnable, as a component comes alive in an active object.</summary>
		internal static void Wake(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || mb.awoken)
				return;
			mb.awoken = true;
			Call(mb, "Awake");
			if (mb.isEnabled && !mb.destroyed && mb.gameObject.activeInHierarchy)
				Call(mb, "OnEnable");
		}

		internal static void ActiveChanged(GameObject go, bool wasActive)
		{
			bool now = go.activeInHierarchy;
			if (now == wasActive)
				return;
			foreach (GameObject member in Hierarchy(go))
			{
				if (!member.activeInHierarchy && now)
					continue;
				foreach (Component c in member.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null)
						continue;
					if (now && !mb.awoken)
						Wake(mb);
					else if (mb.awoken && mb.isEnabled)
						Call(mb, now ? "OnEnable" : "OnDisable");
					if (!now)
						mb.routines.Clear();
				}
			}
		}

		internal static List<GameObject> Hierarchy(GameObject root)
		{
			List<GameObject> all = new List<GameObject> { root };
			for (int i = 0; i < all.Count; i++)
				foreach (Transform child in all[i].transform.children)
					all.Add(child.gameObject);
			return all;
		}

		static void ProcessDestroys()
		{
			Object[] queue = destroyQueue.ToArray();
			destroyQueue.Clear();
			foreach (Object o in queue)
			{
				if (o.destroyed)
					continue;
				if (o is GameObject go)
					DestroyNow(go);
				else if (o is Component c)
				{
					if (c is MonoBehaviour mb && mb.awoken)
					{
						if (mb.isEnabled && c.gameObject.activeInHierarchy)
							Call(mb, "OnDisable");
						Call(mb, "OnDestroy");
					}
					c.destroyed = true;
					c.gameObject.components.Remove(c);
				}
			}
		}

		internal static void DestroyNow(GameObject go)
		{
			if (go.destroyed)
				return;
			foreach (GameObject member in Hierarchy(go))
			{
				foreach (Component c in member.components.ToArray())
					if (c is MonoBehaviour mb && mb.awoken)
					{
						if (mb.isEnabled && member.activeInHierarchy)
							Call(mb, "OnDisable");
						Call(mb, "OnDestroy");
					}
				foreach (Component c in member.components)
					c.destroyed = true;
				member.destroyed = true;
				objects.Remove(member);
			}
			if (go.transform.parentTransform != null)
				go.transform.parentTransform.children.Remove(go.transform);
		}

		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		internal static MethodInfo Find(Type type, string name, int argCount)
		{
			string key = type.FullName + "." + name + "/" + argCount;
			MethodInfo found;
			if (methods.TryGetValue(key, out found))
				return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == argCount)
					{
						found = m;
						break;
					}
			methods[key] = found;
			return found;
		}

		/// <summary>Calls a script's message by name, if it has one; an exception is printed and the frame goes on.</summary>
		internal static void Call(MonoBehaviour mb, string name, params object[] args)
		{
			MethodInfo m = Find(mb.GetType(), name, args.Length);
			if (m == null)
				return;
			try
			{
				m.Invoke(mb, args);
			}
			catch (TargetInvocationException e)
			{
				Report(mb, name, e.InnerException);
			}
			catch (ArgumentException e)
			{
				Report(mb, name, e);
			}
		}

		internal static void Report(MonoBehaviour mb, string where, Exception e)
		{
			Console.WriteLine("Exception in " + mb.GetType().Name + "." + where + ": " + e.GetType().Name + ": " + e.Message);
		}

		internal static void Send(GameObject go, string name, object[] args)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb)
					Call(mb, name, args ?? new object[0]);
		}

		/// <summary>Sends a message to every script in the scene, as Unity does for network events.</summary>
		internal static void Broadcast(string name, params object[] args)
		{
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					Send(go, name, args);
		}

		internal static Object Clone(Object original, Vector3 position, Quaternion rotation, Action<GameObject> prepare = null)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<GameObject> sources = Hierarchy(source);
			bool wasBuilding = buildingPrefab;
			buildingPrefab = false;
			foreach (GameObject src in sources)
			{
				GameObject copy = new GameObject(src.name + (src == source ? "(Clone)" : string.Empty));
				copy.tag = src.tag;
				copy.layer = src.layer;
				copy.active = src.active;
				map[src] = copy;
				map[src.transform] = copy.transform;
				foreach (Component c in src.components)
				{
					if (c is Transform)
						continue;
					Component cc = (Component)Activator.CreateInstance(c.GetType());
					cc.gameObject = copy;
					copy.components.Add(cc);
					map[c] = cc;
				}
			}
			buildingPrefab = wasBuilding;
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component)
				{
					CopyFields(pair.Key, pair.Value, map);
					((Component)pair.Value).OnCloned();
				}
			foreach (GameObject src in sources)
				if (src != source)
					((GameObject)map[src]).transform.parent = (Transform)map[src.transform.parent];
			Transform top = ((GameObject)map[source]).transform;
			top.localScale = source.transform.localScale;
			top.position = position;
			top.rotation = rotation;
			if (prepare != null)
				prepare(top.gameObject);
			foreach (GameObject src in sources)
				if (((GameObject)map[src]).activeInHierarchy)
					foreach (Component c in ((GameObject)map[src]).components.ToArray())
						Wake(c);
			return map[original];
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Every instance field of the script's own classes is copied, private and
					// non-serialized fields included, and only readonly fields are skipped;
					// Unity's Instantiate carries over only serialized fields and leaves the
					// others at their initializers.
					if (f.IsInitOnly || t == typeof(MonoBehaviour) || f.Name == "parentTransform")
						continue;
					f.SetValue(to, CopyValue(f.GetValue(from), map));
				}
		}

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o)
			{
				Object mapped;
				return map.TryGetValue(o, out mapped) ? mapped : o;
			}
			if (value is Array array)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue(CopyValue(array.GetValue(i), map), i);
				return copy;
			}
			// A serializable class gets a new instance with only its public fields copied; Unity
			// also copies the fields it marks with SerializeField.
			if (value != null && IsSerializableClass(value.GetType()))
			{
				object copy = Activator.CreateInstance(value.GetType());
				foreach (FieldInfo f in value.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
					f.SetValue(copy, CopyValue(f.GetValue(value), map));
				return copy;
			}
			// A List or any other collection that is not an array is returned as it is, so the
			// clone and the original share one list; Unity gives the clone its own copy of a
			// serialized List.
			return value;
		}

		static bool IsSerializableClass(Type type)
		{
			return type.IsClass && type.Assembly != typeof(object).Assembly && Attribute.IsDefined(type, typeof(SerializableAttribute));
		}

		/// <summary>
		/// Gives a component the values Unity's serializer gives one in a scene or prefab: "" for
		/// public strings, a new instance for public serializable classes and an empty array for
		/// public arrays, inside those classes too.
		/// </summary>
		public static T Serialized<T>(T component) where T : Component
		{
			Defaults(component);
			return component;
		}

		static void Defaults(object target)
		{
			foreach (FieldInfo f in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				object value = f.GetValue(target);
				if (f.IsInitOnly || typeof(Object).IsAssignableFrom(f.FieldType))
					continue;
				if (value == null && f.FieldType == typeof(string))
					f.SetValue(target, string.Empty);
				else if (value == null && f.FieldType.IsArray)
					f.SetValue(target, Array.CreateInstance(f.FieldType.GetElementType(), 0));
				else if (IsSerializableClass(f.FieldType))
				{
					if (value == null)
					{
						value = Activator.CreateInstance(f.FieldType);
						f.SetValue(target, value);
					}
					Defaults(value);
				}
				else if (value is Array array && IsSerializableClass(f.FieldType.GetElementType()))
					foreach (object element in array)
						if (element != null)
							Defaults(element);
			}
		}
	}
}
