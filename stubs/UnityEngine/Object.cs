// Stand-in for the Unity engine: objects, game objects, components and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public class Object
	{
		internal bool destroyed;
		string mName = "";
		public virtual string name { get => mName; set => mName = value; }

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => o != null;
		/// <summary>
		/// Equality here is by reference only, so a destroyed object's Equals(null) is false,
		/// whereas Unity's Equals, like its ==, treats a destroyed object as null.
		/// </summary>
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => base.GetHashCode();

		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			GameObject copy = Engine.Clone(source);
			if (original is Component c)
				return copy.GetComponent(c.GetType()) as T;
			return copy as T;
		}

		public static void Destroy(Object o)
		{
			// Passing a Transform does nothing here and logs nothing, while Unity refuses to
			// destroy a Transform and logs an error.
			if (o is GameObject go) Engine.Destroy(go);
			else if (o is Component c && !(c is Transform)) Engine.DestroyComponent(c);
		}

		public static T[] FindObjectsOfType<T>() where T : Component =>
			Engine.SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal bool inScene;
		/// <summary>
		/// Any string is accepted as a tag in this stub, unlike Unity, which throws when a tag is
		/// set that is not defined in its tag manager.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.Register(this);
		}

		public bool activeSelf => activeSelfValue;
		public bool activeInHierarchy => activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (value == activeSelfValue) return;
			bool was = activeInHierarchy;
			activeSelfValue = value;
			if (was != activeInHierarchy) Engine.ActiveChanged(this, activeInHierarchy);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Engine.Added(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		/// <summary>
		/// Every descendant is searched here, active or not, while Unity's GetComponentsInChildren
		/// without an argument skips inactive objects.
		/// </summary>
		public T[] GetComponentsInChildren<T>() => transform.Descendants().SelectMany(t => t.gameObject.components).OfType<T>().ToArray();

		public void SendMessage(string method, object value = null)
		{
			foreach (var mb in components.OfType<MonoBehaviour>().ToList())
				Engine.Call(mb, method, value);
		}

		/// <summary>An active object of that name, or at that path ("A/B").</summary>
		public static GameObject Find(string path)
		{
			string[] parts = path.Split('/');
			foreach (var go in Engine.SceneObjects())
			{
				if (go.transform.parent != null || !go.activeInHierarchy) continue;
				Transform t = go.name == parts[0] ? go.transform : null;
				if (parts.Length == 1)
				{
					if (t != null) return go;
					var found = go.transform.Descendants().FirstOrDefault(d => d.name == path && d.gameObject.activeInHierarchy);
					if (found != null) return found.gameObject;
				}
				else if (t != null)
				{
					var found = t.Find(string.Join("/", parts.Skip(1)));
					if (found != null && found.gameObject.activeInHierarchy) return found.gameObject;
				}
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
		public void SendMessage(string method, object value = null) => gameObject.SendMessage(method, value);
	}

	public class Transform : Component
	{
		Transform mParent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		public Transform parent { get => mParent; set => SetParent(value); }
		/// <summary>
		/// The child keeps its localPosition, so its world position moves into the new parent's
		/// frame, whereas Unity's SetParent and parent setter keep the world position by default.
		/// </summary>
		public void SetParent(Transform p)
		{
			mParent?.children.Remove(this);
			mParent = p;
			p?.children.Add(this);
		}
		public int childCount => children.Count;
		public int GetSiblingIndex() => parent == null ? 0 : parent.children.IndexOf(this);
		public Transform GetChild(int i) => children[i];
		internal IEnumerable<Transform> Descendants() => new[] { this }.Concat(children.SelectMany(c => c.Descendants()));

		/// <summary>A child by name or by path, active or not.</summary>
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}

		// Positions follow the parents' positions and scales; rotations stay each object's own.
		public Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);
		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition);
			set
			{
				if (parent == null) { localPosition = value; return; }
				Vector3 s = parent.lossyScale, d = value - parent.position;
				localPosition = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
			}
		}
		public Vector3 eulerAngles { get => localEulerAngles; set => localEulerAngles = value; }

		// Euler angles: x pitches the nose down, y turns it right, z rolls about the forward axis.
		public Vector3 forward
		{
			get
			{
				float x = localEulerAngles.x * Mathf.Deg2Rad, y = localEulerAngles.y * Mathf.Deg2Rad;
				return new Vector3((float)(Math.Sin(y) * Math.Cos(x)), (float)-Math.Sin(x), (float)(Math.Cos(y) * Math.Cos(x)));
			}
			set
			{
				Vector3 f = value.normalized;
				if (f == Vector3.zero) return;
				localEulerAngles = new Vector3((float)Math.Asin(-f.y) * Mathf.Rad2Deg, (float)Math.Atan2(f.x, f.z) * Mathf.Rad2Deg, localEulerAngles.z);
			}
		}
		public Vector3 right
		{
			get { float y = localEulerAngles.y * Mathf.Deg2Rad; return new Vector3((float)Math.Cos(y), 0, (float)-Math.Sin(y)); }
		}
		public Vector3 up => Vector3.Cross(forward, right);

		/// <summary>Turns the object about an axis; only a turn about its own forward axis (a roll) is kept.</summary>
		public void Rotate(Vector3 axis, float angle)
		{
			if (Math.Abs(Vector3.Dot(axis.normalized, forward)) > 0.99f)
				localEulerAngles = new Vector3(localEulerAngles.x, localEulerAngles.y, (localEulerAngles.z + angle) % 360);
		}
	}

	public class Behaviour : Component
	{
		bool mEnabled = true;
		public bool enabled
		{
			get => mEnabled;
			set
			{
				if (mEnabled == value) return;
				mEnabled = value;
				if (this is MonoBehaviour mb) Engine.EnabledChanged(mb);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, enabledCalled;

		public void Invoke(string method, float time) => Engine.AddInvoke(this, method, time, -1);
		public void InvokeRepeating(string method, float time, float repeatRate) => Engine.AddInvoke(this, method, time, repeatRate);
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		public static void print(object message) => Debug.Log(message);
	}

	public class Coroutine { internal IEnumerator routine; internal MonoBehaviour owner; internal float resumeAt; }

	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
