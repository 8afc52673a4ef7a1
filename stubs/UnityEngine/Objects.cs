/*
 * Stand-in for the Unity engine (a host program, not rebuilt): the scene objects, their
 * components and the lifecycle calls that the game's scripts rely on. Written from the callers in
 * src/ and the engine's documented behaviour; members that neither src/ nor the host in example/
 * calls are left out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal string m_Name;
		internal bool m_Destroyed;

		public string name
		{
			get => this is Component c ? c.m_GameObject.m_Name : m_Name;
			set { if (this is Component c) c.m_GameObject.m_Name = value; else m_Name = value; }
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.m_Destroyed;
			bool bNull = b is null || b.m_Destroyed;
			if (aNull || bNull) return aNull == bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => other is Object o ? this == o : other is null && m_Destroyed;
		public override int GetHashCode() => base.GetHashCode();
		/// <summary>
		/// ToString gives only the name here; Unity adds the type in parentheses.
		/// </summary>
		public override string ToString() => name;

		public static void Destroy(Object obj) => Engine.Destroy(obj);
		public static T Instantiate<T>(T original) where T : Object => (T)Engine.Instantiate(original, null);
		public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Engine.Instantiate(original, parent);

		public static T[] FindObjectsOfType<T>() where T : Object =>
			Engine.AllActive().SelectMany(o => o.m_Components.OfType<T>()).ToArray();

		public static Object FindObjectOfType(Type type)
		{
			foreach (var go in Engine.AllActive())
				foreach (var c in go.m_Components)
					if (type.IsInstanceOfType(c)) return c;
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_ActiveSelf = true;
		public string tag = "Untagged";

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			// Every object gets a RectTransform, so GetComponent<RectTransform>() succeeds on any
			// object; in Unity only UI objects have one and the others carry a plain Transform.
			m_Components.Add(new RectTransform { m_GameObject = this });
			Engine.s_Objects.Add(this);
		}

		public RectTransform transform => (RectTransform)m_Components[0];
		public GameObject gameObject => this;
		public bool activeSelf => m_ActiveSelf;
		public bool activeInHierarchy => !m_Destroyed && m_ActiveSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value) return;
			bool was = activeInHierarchy;
			if (!value && was) Engine.Deactivate(this);
			m_ActiveSelf = value;
			if (value && activeInHierarchy) Engine.Activate(this);
		}

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(Type type) => m_Components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.m_Destroyed);
		public T[] GetComponents<T>() => m_Components.OfType<T>().ToArray();
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.m_GameObject = this;
			m_Components.Add(c);
			if (activeInHierarchy && !Engine.Loading) Engine.Awaken(c);
			return c;
		}

		public void SendMessage(string methodName) => SendMessage(methodName, null);

		public void SendMessage(string methodName, object value)
		{
			if (!activeInHierarchy) return;
			bool received = false;
			foreach (var c in m_Components.OfType<MonoBehaviour>().ToList())
			{
				var method = Engine.FindMethod(c.GetType(), methodName, value);
				if (method == null) continue;
				received = true;
				var ps = method.GetParameters();
				Engine.Invoke(c, method, ps.Length == 0 ? null : new[] { Engine.Convert(value, ps[0].ParameterType) });
			}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
		}

		public static GameObject Find(string name)
		{
			if (name.Contains('/'))
			{
				var parts = name.Trim('/').Split('/', 2);
				foreach (var root in Engine.s_Objects.Where(o => o.transform.parent == null && o.activeInHierarchy && o.name == parts[0]))
				{
					var t = parts.Length == 1 ? root.transform : root.transform.Find(parts[1]);
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				return null;
			}
			return Engine.AllActive().FirstOrDefault(o => o.name == name);
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) => Engine.AllActive().FirstOrDefault(o => o.tag == tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.AllActive().Where(o => o.tag == tag).ToArray();
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;
		public GameObject gameObject => m_GameObject;
		public RectTransform transform => m_GameObject.transform;
		public string tag { get => m_GameObject.tag; set => m_GameObject.tag = value; }
		public T GetComponent<T>() => m_GameObject.GetComponent<T>();
		public void SendMessage(string methodName, object value = null) => m_GameObject.SendMessage(methodName, value);
	}

	public class Behaviour : Component
	{
		bool m_Enabled = true;

		public bool enabled
		{
			get => m_Enabled;
			set
			{
				if (m_Enabled == value) return;
				m_Enabled = value;
				if (this is MonoBehaviour mb && m_GameObject.activeInHierarchy && mb.m_Awoken)
					Engine.Call(mb, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken, m_Started;

		public Coroutine StartCoroutine(string methodName) =>
			StartCoroutine((IEnumerator)Engine.Invoke(this, Engine.FindMethod(GetType(), methodName, null), null));

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			// The routine starts even when this object is inactive; Unity refuses to start a
			// coroutine on an inactive object and logs an error.
			var co = new Coroutine { m_Owner = this, m_Routine = routine };
			if (routine != null && co.Step()) Engine.s_Coroutines.Add(co);
			return co;
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour m_Owner;
		internal IEnumerator m_Routine;
		internal float m_WakeTime;

		// Runs the routine to its next yield; false when it has ended.
		internal bool Step()
		{
			bool more;
			try { more = m_Routine.MoveNext(); }
			catch (Exception e) { Engine.LogException(e); return false; }
			if (more && m_Routine.Current is WaitForSeconds w) m_WakeTime = Time.time + w.m_Seconds;
			else m_WakeTime = Time.time;
			return more;
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform m_Parent;
		internal readonly List<Transform> m_Children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get => m_Parent; set => SetParent(value, true); }
		public IEnumerator GetEnumerator() => m_Children.ToList().GetEnumerator();

		/// <summary>
		/// worldPositionStays is ignored, so localPosition, rotation and scale are kept as they
		/// are; Unity, when it is true, adjusts them to keep the world placement.
		/// </summary>
		public void SetParent(Transform p, bool worldPositionStays)
		{
			bool was = gameObject.activeInHierarchy;
			if (m_Parent != null) m_Parent.m_Children.Remove(this);
			if (was && p != null && !p.gameObject.activeInHierarchy) Engine.Deactivate(gameObject);
			m_Parent = p;
			if (p != null) p.m_Children.Add(this);
			if (!was && gameObject.activeInHierarchy) Engine.Activate(gameObject);
		}

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (var part in path.Split('/'))
			{
				t = t.m_Children.FirstOrDefault(c => c.gameObject.name == part && !c.gameObject.m_Destroyed);
				if (t == null) return null;
			}
			return t;
		}

		public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
	}

	public sealed class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public sealed class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}
}
