// Stand-in for the Unity engine: the player loop that a Unity build runs (lifecycle calls, frames,
// fixed steps, Invoke, coroutines, destruction and level loading), driven by the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<GameObject> scene = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<(MonoBehaviour mb, string method, float due, float repeat)> invokes = new List<(MonoBehaviour, string, float, float)>();
		static readonly List<(Coroutine c, int frame)> coroutines = new List<(Coroutine, int)>();
		static readonly List<GameObject> toDestroy = new List<GameObject>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static float fixedAccumulator;
		static bool loading;
		static int pendingLevel = -1;

		/// <summary>The host's part: builds the scene of a level, as the editor's saved scene would hold it.</summary>
		public static Action<int> LevelBuilder;

		public static void Reset()
		{
			scene.Clear(); behaviours.Clear(); invokes.Clear(); coroutines.Clear(); toDestroy.Clear();
			fixedAccumulator = 0; pendingLevel = -1; loading = false;
			Time.Reset(); Input.EndFrame(); Input.ClearTouch(); PlayerPrefs.Reload();
			Application.Reset(); Debug.errors.Clear(); AudioSource.played.Clear();
		}

		internal static IEnumerable<GameObject> SceneObjects() => scene.Where(g => !g.destroyed).ToList();

		internal static void Register(GameObject go)
		{
			go.inScene = true;
			scene.Add(go);
		}

		/// <summary>Takes an object and its children out of the scene: a prefab, used only through Instantiate.</summary>
		public static GameObject MakePrefab(GameObject go)
		{
			foreach (var t in go.transform.Descendants())
			{
				t.gameObject.inScene = false;
				scene.Remove(t.gameObject);
				behaviours.RemoveAll(b => b.gameObject == t.gameObject);
			}
			return go;
		}

		internal static void Added(Component c)
		{
			if (!(c is MonoBehaviour mb) || !c.gameObject.inScene) return;
			behaviours.Add(mb);
			if (!loading && c.gameObject.activeInHierarchy) Wake(mb);
		}

		static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
			if (mb.enabled && !mb.enabledCalled && !mb.destroyed && mb.gameObject.activeInHierarchy) { mb.enabledCalled = true; Call(mb, "OnEnable"); }
		}

		static void Sleep(MonoBehaviour mb)
		{
			if (mb.enabledCalled) { mb.enabledCalled = false; Call(mb, "OnDisable"); }
		}

		internal static void ActiveChanged(GameObject go, bool active)
		{
			if (!go.inScene || loading) return;
			foreach (var t in go.transform.Descendants().ToList())
			{
				if (t != go.transform && !t.gameObject.activeSelf) continue;
				foreach (var mb in t.gameObject.components.OfType<MonoBehaviour>().ToList())
					if (active) Wake(mb); else Sleep(mb);
			}
		}

		internal static void EnabledChanged(MonoBehaviour mb)
		{
			if (!mb.gameObject.inScene || loading || !mb.gameObject.activeInHierarchy) return;
			if (mb.enabled) Wake(mb); else Sleep(mb);
		}

		/// <summary>Calls a message method (Awake, Update, a name given to Invoke ...) if the script has one.</summary>
		internal static void Call(MonoBehaviour mb, string name, object arg = null)
		{
			var key = (mb.GetType(), name);
			if (!methods.TryGetValue(key, out var m))
			{
				for (Type t = mb.GetType(); t != null && m == null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				methods[key] = m;
			}
			if (m == null) return;
			try
			{
				object result = m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { arg } : null);
				if (result is IEnumerator routine) StartCoroutine(mb, routine);
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
		}

		// ---------------------------------------------------------------- frames

		/// <summary>One frame of dt seconds of real time.</summary>
		public static void Frame(float dt)
		{
			Time.Advance(dt);
			foreach (var mb in Live()) if (mb.enabled && !mb.started) { mb.started = true; Call(mb, "Start"); }
			fixedAccumulator += Time.deltaTime;
			while (fixedAccumulator >= Time.fixedDeltaTime - 1e-5f)
			{
				fixedAccumulator -= Time.fixedDeltaTime;
				foreach (var mb in Live()) if (mb.enabled && mb.started) Call(mb, "FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
			}
			foreach (var mb in Live()) if (mb.enabled && mb.started) Call(mb, "Update");
			RunInvokes();
			RunCoroutines();
			EndOfFrame();
			Input.EndFrame();
		}

		static List<MonoBehaviour> Live() => behaviours.Where(b => !b.destroyed && b.gameObject.activeInHierarchy).ToList();

		static void RunInvokes()
		{
			foreach (var inv in invokes.ToList())
			{
				if (inv.due > Time.time) continue;
				invokes.Remove(inv);
				if (inv.mb.destroyed) continue;
				if (inv.repeat >= 0) invokes.Add((inv.mb, inv.method, inv.due + Math.Max(inv.repeat, Time.fixedDeltaTime), inv.repeat));
				if (inv.mb.gameObject.activeInHierarchy) Call(inv.mb, inv.method);
			}
		}

		internal static void AddInvoke(MonoBehaviour mb, string method, float time, float repeat) => invokes.Add((mb, method, Time.time + time, repeat));

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			var c = new Coroutine { routine = routine, owner = mb };
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (!more) return;
			// Only WaitForSeconds is honoured in this stub; any other yielded value, such as a
			// nested coroutine or WaitForEndOfFrame, resumes the routine on the next frame,
			// whereas Unity waits for the nested coroutine to end or for the end of the frame.
			c.resumeAt = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : -1;
			coroutines.Add((c, Time.frameCount));
		}

		static void RunCoroutines()
		{
			foreach (var entry in coroutines.ToList())
			{
				var c = entry.c;
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { coroutines.Remove(entry); continue; }
				bool due = c.resumeAt < 0 ? Time.frameCount > entry.frame : Time.time >= c.resumeAt;
				if (!due) continue;
				coroutines.Remove(entry);
				Step(c);
			}
		}


		// ---------------------------------------------------------------- destruction and levels

		internal static void Destroy(GameObject go) { if (!toDestroy.Contains(go)) toDestroy.Add(go); }

		internal static void DestroyComponent(Component c)
		{
			if (c is MonoBehaviour mb) { Sleep(mb); if (mb.awoken) Call(mb, "OnDestroy"); behaviours.Remove(mb); }
			c.gameObject.components.Remove(c);
			c.destroyed = true;
		}

		static void DestroyNow(GameObject go)
		{
			if (go.destroyed) return;
			var all = go.transform.Descendants().ToList();
			foreach (var t in all)
				foreach (var mb in t.gameObject.components.OfType<MonoBehaviour>().ToList())
				{
					Sleep(mb);
					if (mb.awoken) Call(mb, "OnDestroy");
				}
			go.transform.parent = null;
			foreach (var t in all)
			{
				t.gameObject.destroyed = true;
				foreach (var c in t.gameObject.components) c.destroyed = true;
				scene.Remove(t.gameObject);
			}
			behaviours.RemoveAll(b => b.destroyed);
			invokes.RemoveAll(i => i.mb.destroyed);
		}

		static void EndOfFrame()
		{
			while (toDestroy.Count > 0)
			{
				var go = toDestroy[0];
				toDestroy.RemoveAt(0);
				DestroyNow(go);
			}
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				LoadLevelNow(level);
			}
		}

		internal static void RequestLevel(int level) => pendingLevel = level;

		/// <summary>Clears the scene, has the host build the level, then wakes what it holds.</summary>
		public static void LoadLevelNow(int level)
		{
			// Every root object is destroyed here, whereas Unity keeps those marked with
			// DontDestroyOnLoad across a level load.
			foreach (var go in scene.Where(g => g.transform.parent == null).ToList()) DestroyNow(go);
			scene.Clear(); behaviours.Clear(); invokes.Clear(); coroutines.Clear(); toDestroy.Clear();
			Application.loadedLevel = level;
			loading = true;
			try { LevelBuilder(level); }
			finally { loading = false; }
			foreach (var mb in behaviours.ToList())
				if (!mb.destroyed && mb.gameObject.activeInHierarchy) Wake(mb);
		}

		// ---------------------------------------------------------------- Instantiate

		internal static GameObject Clone(GameObject source)
		{
			var map = new Dictionary<object, object>();
			var pairs = new List<(Component from, Component to)>();
			GameObject copy = CloneTree(source, null, map, pairs);
			copy.name = source.name + "(Clone)";
			// Every instance field declared below Component, other than MonoBehaviour's, is copied
			// here, private and non-serialized ones included; Unity copies only serialized fields
			// and leaves the rest at the new instance's initial values.
			foreach (var (from, to) in pairs)
				for (Type t = to.GetType(); t != typeof(Component); t = t.BaseType)
					if (t != typeof(MonoBehaviour))
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(to, Remap(f.GetValue(from), map));
			if (!loading)
				foreach (var (_, to) in pairs)
					if (to is MonoBehaviour mb && to.gameObject.activeInHierarchy) Wake(mb);
			return copy;
		}

		static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map, List<(Component, Component)> pairs)
		{
			var go = new GameObject(src.name) { tag = src.tag };
			go.activeSelfValue = src.activeSelf;
			go.transform.SetParent(parent);
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localScale = src.transform.localScale;
			go.transform.localEulerAngles = src.transform.localEulerAngles;
			map[src] = go; map[src.transform] = go.transform;
			foreach (var c in src.components.Where(c => !(c is Transform)))
			{
				var copy = (Component)Activator.CreateInstance(c.GetType());
				copy.gameObject = go;
				go.components.Add(copy);
				if (copy is MonoBehaviour mb) behaviours.Add(mb);
				map[c] = copy;
				pairs.Add((c, copy));
			}
			foreach (var child in src.transform.children.ToList())
				CloneTree(child.gameObject, go.transform, map, pairs);
			return go;
		}

		// References inside the copied hierarchy point at the copies; serializable values are copied.
		static object Remap(object value, Dictionary<object, object> map)
		{
			if (value == null) return null;
			if (value is Object o) return map.TryGetValue(o, out var m) ? m : o;
			Type t = value.GetType();
			// Structs are returned as they are, so an engine object referenced inside a struct
			// field still points into the source hierarchy, while Unity remaps such references
			// inside serializable structs to the copies.
			if (t.IsPrimitive || t.IsEnum || value is string || value is Delegate || t.IsValueType) return value;
			if (map.TryGetValue(value, out var done)) return done;
			if (value is Array a)
			{
				var copy = Array.CreateInstance(t.GetElementType(), a.Length);
				map[value] = copy;
				for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && t.IsGenericType)
			{
				var copy = (IList)Activator.CreateInstance(t);
				map[value] = copy;
				foreach (var item in list) copy.Add(Remap(item, map));
				return copy;
			}
			// An object of a class not marked Serializable is shared between source and copy here,
			// while Unity does not serialize such a field, so the copy keeps its own initializer
			// value.
			if (!t.IsSerializable && t.GetCustomAttribute<SerializableAttribute>() == null) return value;
			var clone = memberwiseClone.Invoke(value, null);
			map[value] = clone;
			for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
				foreach (var f in bt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(clone, Remap(f.GetValue(value), map));
			return clone;
		}
	}
}
