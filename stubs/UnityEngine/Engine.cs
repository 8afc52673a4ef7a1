/*
 * Stand-in for the Unity engine's player loop (a host program, not rebuilt). The host (example/)
 * builds a scene, calls LoadScene, then drives Frame at a fixed Time.deltaTime: Starts, Updates,
 * coroutines, tweens, then the objects destroyed during the frame. It also holds what the player
 * would see or hear: the log lines and the sounds played.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> s_Objects = new List<GameObject>();
		internal static List<Coroutine> s_Coroutines = new List<Coroutine>();
		static List<Object> s_Pending = new List<Object>();

		/// <summary>While true, objects are built without lifecycle calls (a scene being loaded).</summary>
		public static bool Loading;
		public static bool DebugBuild;
		/// <summary>
		/// Every frame advances time by exactly this 1/30 s, whereas Unity's deltaTime varies from
		/// frame to frame.
		/// </summary>
		public const float FrameTime = 1f / 30f;
		public static readonly List<string> Log = new List<string>();
		public static readonly List<string> Sounds = new List<string>();

		/// <summary>Drops every object and all engine state, as a fresh start of the program.</summary>
		public static void Reset(string prefsPath)
		{
			foreach (var go in s_Objects) { go.m_Destroyed = true; foreach (var c in go.m_Components) c.m_Destroyed = true; }
			s_Objects = new List<GameObject>();
			s_Coroutines.Clear();
			s_Pending.Clear();
			DG.Tweening.DOTween.s_Running.Clear();
			Log.Clear();
			Sounds.Clear();
			Time.time = 0;
			Input.s_Down = Input.s_Up = false;
			DebugBuild = false;
			Loading = true;
			PlayerPrefs.Open(prefsPath);
		}

		/// <summary>Ends the loading: every active object gets Awake and OnEnable, as a scene loads.</summary>
		public static void LoadScene()
		{
			Loading = false;
			foreach (var go in s_Objects.Where(o => o.transform.parent == null).ToList())
				Activate(go);
		}

		public static void Frame()
		{
			Time.time += FrameTime;
			foreach (var mb in ActiveBehaviours().Where(b => !b.m_Started).ToList())
			{
				if (!mb.enabled || !mb.gameObject.activeInHierarchy || mb.m_Started) continue;
				mb.m_Started = true;
				Call(mb, "Start");
			}
			// Only Update is called here; Unity would also call FixedUpdate and LateUpdate, which
			// no script gets in this stub.
			foreach (var mb in ActiveBehaviours().Where(b => b.m_Started).ToList())
				if (mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "Update");
			foreach (var co in s_Coroutines.ToList())
			{
				// A coroutine started during this frame's Update has its wake time equal to
				// Time.time, so its first yield null ends in this same frame, where Unity would
				// resume it on the next one.
				if (!s_Coroutines.Contains(co) || co.m_WakeTime > Time.time + 1e-4f) continue;
				if (!co.Step()) s_Coroutines.Remove(co);
			}
			DG.Tweening.DOTween.Tick(FrameTime);
			Input.s_Down = Input.s_Up = false;
			var pending = s_Pending.ToList();
			s_Pending.Clear();
			foreach (var o in pending) DestroyNow(o);
		}

		public static void Quit()
		{
			foreach (var mb in ActiveBehaviours().ToList()) Call(mb, "OnApplicationQuit");
			PlayerPrefs.Save();
		}

		public static IEnumerable<GameObject> AllActive() => s_Objects.Where(o => o.activeInHierarchy).ToList();
		public static IEnumerable<GameObject> All() => s_Objects.Where(o => !o.m_Destroyed);

		static IEnumerable<MonoBehaviour> ActiveBehaviours() =>
			AllActive().SelectMany(o => o.m_Components.OfType<MonoBehaviour>()).Where(b => b.m_Awoken && !b.m_Destroyed);

		internal static void Activate(GameObject go)
		{
			if (Loading || !go.activeInHierarchy) return;
			foreach (var c in go.m_Components.ToList()) Awaken(c);
			foreach (Transform child in go.transform) Activate(child.gameObject);
		}

		internal static void Awaken(Component c)
		{
			if (!(c is MonoBehaviour mb) || !c.gameObject.activeInHierarchy) return;
			if (!mb.m_Awoken) { mb.m_Awoken = true; Call(mb, "Awake"); }
			if (mb.enabled && c.gameObject.activeInHierarchy) Call(mb, "OnEnable");
		}

		internal static void Deactivate(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (var mb in go.m_Components.OfType<MonoBehaviour>().ToList())
			{
				s_Coroutines.RemoveAll(co => co.m_Owner == mb);
				if (mb.m_Awoken && mb.enabled) Call(mb, "OnDisable");
			}
			foreach (Transform child in go.transform) Deactivate(child.gameObject);
		}

		internal static void Destroy(Object obj)
		{
			if (obj != null && !s_Pending.Contains(obj)) s_Pending.Add(obj);
		}

		static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			if (obj is Component c)
			{
				// A destroyed component gets neither OnDisable nor OnDestroy here, unlike Unity,
				// which calls both on a destroyed script.
				c.m_Destroyed = true;
				c.gameObject.m_Components.Remove(c);
				return;
			}
			var go = (GameObject)obj;
			Deactivate(go);
			go.transform.m_Parent?.m_Children.Remove(go.transform);
			go.transform.m_Parent = null;
			DestroyTree(go);
		}

		static void DestroyTree(GameObject go)
		{
			foreach (var mb in go.m_Components.OfType<MonoBehaviour>().ToList())
				if (mb.m_Awoken) Call(mb, "OnDestroy");
			foreach (Transform child in go.transform) DestroyTree(child.gameObject);
			go.m_Destroyed = true;
			foreach (var c in go.m_Components) c.m_Destroyed = true;
			s_Objects.Remove(go);
			s_Coroutines.RemoveAll(co => co.m_Owner.m_GameObject == go);
		}

		// ---- Instantiate: the hierarchy with its components and their serialized fields ----

		static readonly HashSet<string> s_EngineFields = new HashSet<string> { "m_GameObject", "m_Destroyed", "m_Parent", "m_Children", "m_Awoken", "m_Started", "m_Name" };

		internal static Object Instantiate(Object original, Transform parent)
		{
			var map = new Dictionary<Object, Object>();
			var source = original is Component oc ? oc.gameObject : (GameObject)original;
			var copy = CloneTree(source, map);
			copy.name = source.name + "(Clone)";
			if (parent != null) { copy.transform.m_Parent = parent; parent.m_Children.Add(copy.transform); }
			foreach (var pair in map.ToList())
				if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
			Activate(copy);
			return map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name) { tag = src.tag, m_ActiveSelf = src.m_ActiveSelf };
			map[src] = go;
			map[src.transform] = go.transform;
			foreach (var c in src.m_Components.Skip(1))
			{
				var nc = (Component)Activator.CreateInstance(c.GetType(), true);
				nc.m_GameObject = go;
				go.m_Components.Add(nc);
				map[c] = nc;
			}
			foreach (Transform child in src.transform)
			{
				var cc = CloneTree(child.gameObject, map);
				cc.transform.m_Parent = go.transform;
				go.transform.m_Children.Add(cc.transform);
			}
			return go;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (var t = from.GetType(); t != null && t != typeof(Object); t = t.BaseType)
			{
				bool engineType = t.Assembly == typeof(Object).Assembly;
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (s_EngineFields.Contains(f.Name) || f.IsInitOnly || f.IsNotSerialized) continue;
					if (!engineType && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					f.SetValue(to, MapValue(f.GetValue(from), map));
				}
			}
		}

		static object MapValue(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o) return o is not null && map.TryGetValue(o, out var m) ? m : o;
			if (v is Array a)
			{
				var copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(MapValue(a.GetValue(i), map), i);
				return copy;
			}
			// Lists and plain serializable class objects reach the clone as the same reference, so
			// changing one also changes the other; Unity copies them.
			return v;
		}

		// ---- Messages ----

		internal static MethodInfo FindMethod(Type type, string name, object value)
		{
			MethodInfo none = null, one = null;
			for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name) continue;
					var ps = m.GetParameters();
					if (ps.Length == 0) none ??= m;
					else if (ps.Length == 1 && value != null && Accepts(ps[0].ParameterType, value)) one ??= m;
				}
			return one ?? none;
		}

		static bool Accepts(Type type, object value) =>
			type.IsInstanceOfType(value) || (value is IConvertible && type.IsPrimitive);

		internal static object Convert(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value)) return value;
			return System.Convert.ChangeType(value, type);
		}

		internal static object Invoke(object target, MethodInfo method, object[] args)
		{
			try { return method.Invoke(target, args); }
			catch (TargetInvocationException e) { LogException(e.InnerException); return null; }
		}

		internal static void Call(MonoBehaviour mb, string name)
		{
			for (var t = mb.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				var m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				// A method that returns IEnumerator, such as an IEnumerator Start, is invoked but
				// its result is dropped, so it does not run as a coroutine as it would in Unity.
				if (m != null) { Invoke(mb, m, null); return; }
			}
		}

		internal static void LogException(Exception e) => Log.Add("exception: " + e.GetType().Name + ": " + e.Message + " at " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
	}
}
