/*
 * The host's part: starts the built scene as the engine does and plays it from typed commands,
 * one a line, printing after each what the screen shows.
 *   tap PATH METHOD [ARG]   a tap on a button: METHOD sent to the active object at PATH
 *   set PATH MEMBER VALUE   the inspector: a field or property (MEMBER[i] for an array element)
 *   add PATH CLASS          the inspector's Add Component
 *   wait SECONDS | mouse down | mouse up | quit
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// Drives the built scene from text commands: Start prepares and starts it, and each Run
	/// executes one line and, unless that line failed, returns State.
	/// </summary>
	public class Host
	{
		public bool Ended { get; private set; }

		/// <summary>
		/// Engine.Reset and the static reset come before anything is built. The screen size is set
		/// before the scene is built and loaded, so scripts that read Screen while starting see it.
		/// A second of frames then runs before the first State.
		/// </summary>
		public static Host Start(string prefsPath, int width = 1080, int height = 1920, bool debugBuild = false)
		{
			Engine.Reset(prefsPath);
			ResetStatics();
			Engine.DebugBuild = debugBuild;
			Screen.width = width;
			Screen.height = height;
			SceneBuilder.Build();
			Engine.LoadScene();
			Play(1f);
			return new Host();
		}

		static System.Collections.Generic.List<(FieldInfo field, object value)> s_Statics;

		/// <summary>The game's static fields as a new process has them (kept from the first start).</summary>
		static void ResetStatics()
		{
			// Filled only on the first call. Open generic types are skipped since their statics
			// cannot be read, and readonly or const fields are skipped since they cannot be
			// written back.
			s_Statics ??= SceneBuilder.GameAssembly.GetTypes().Where(t => !t.ContainsGenericParameters)
				.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				.Where(f => !f.IsInitOnly && !f.IsLiteral).Select(f => (f, Copy(f.GetValue(null)))).ToList();
			// Each start writes the kept values back, cloning arrays again, so game code writing
			// into a restored array leaves the kept copy unchanged.
			foreach (var (field, value) in s_Statics) field.SetValue(null, Copy(value));
		}

		static object Copy(object value) => value is Array a ? a.Clone() : value;

		static void Play(float seconds)
		{
			// Plays round(seconds / FrameTime) frames: with a FrameTime of 0.02, wait 0.5 plays
			// 25, and a time under half a frame plays none.
			for (int i = 0; i < Math.Round(seconds / Engine.FrameTime); i++) Engine.Frame();
		}

		public string Run(string line)
		{
			// At most four words, so the last keeps its spaces: set A m_Name two words stores "two
			// words". Blank lines and lines starting with # print nothing.
			var words = line.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#")) return "";
			try
			{
				switch (words[0])
				{
					// Only tap plays a second of frames afterwards; set and add play none.
					case "tap": Tap(words[1], words[2], words.Length > 3 ? words[3] : null); Play(1f); break;
					case "set": Set(words[1], words[2], words[3]); break;
					case "add": Add(words[1], words[2]); break;
					case "wait": Play(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
					case "mouse": Input.Feed(words[1] == "down"); Play(Engine.FrameTime); break;
					case "quit": Engine.Quit(); Ended = true; break;
					default: return "unknown command: " + words[0] + "\n";
				}
			}
			catch (Exception e) when (e is IndexOutOfRangeException || e is ArgumentException || e is FormatException || e is InvalidOperationException)
			{
				// Missing words, bad numbers and unknown names end up here as one error line with
				// no State; other exception types leave Run.
				return "error: " + e.Message + "\n";
			}
			return State();
		}

		void Tap(string path, string method, string arg)
		{
			// GameObject.Find only sees active objects, so a hidden button cannot be tapped,
			// unlike set and add, which use FindAny.
			var target = GameObject.Find(path) ?? throw new ArgumentException("no active object at " + path);
			object value = null;
			if (arg != null)
			{
				// The argument is tried as an int, then a float, then an object path, and
				// otherwise sent as text: 3 is an int, 0.5 a float, and Canvas/Game a GameObject
				// if it exists.
				if (int.TryParse(arg, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) value = i;
				else if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) value = f;
				else if (FindAny(arg) is GameObject argObj)
				{
					// The wanted type comes from the first behaviour on the target with a
					// one-parameter method of that name; if that method takes a component, the
					// named object's component of that type is sent instead of the object.
					var paramType = target.GetComponents<MonoBehaviour>().Select(b => b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
						.FirstOrDefault(m => m != null && m.GetParameters().Length == 1)?.GetParameters()[0].ParameterType;
					value = paramType == null || paramType == typeof(GameObject) ? argObj : argObj.GetComponent(paramType);
				}
				else value = arg;
			}
			target.SendMessage(method, value);
		}

		/// <summary>The object at PATH from a root, active or not (templates too).</summary>
		public static GameObject FindAny(string path)
		{
			// The first segment names a root and the rest is passed to Transform.Find:
			// Canvas/Game/Menu looks for Game/Menu under each root named Canvas, trying them in
			// order.
			var parts = path.Trim('/').Split('/', 2);
			foreach (var root in Engine.All().Where(o => o.transform.parent == null && o.name == parts[0]))
			{
				var t = parts.Length == 1 ? root.transform : root.transform.Find(parts[1]);
				if (t != null) return t.gameObject;
			}
			return null;
		}

		void Set(string path, string member, string text)
		{
			var go = FindAny(path) ?? throw new ArgumentException("no object at " + path);
			// m_ItemImage[2] becomes member m_ItemImage and index 2; an index that is not a number
			// throws FormatException, which Run reports.
			int index = -1;
			if (member.EndsWith("]"))
			{
				index = int.Parse(member.Substring(member.IndexOf('[') + 1).TrimEnd(']'));
				member = member.Substring(0, member.IndexOf('['));
			}
			// Components are searched in order, and only the first with a field, or failing that a
			// property, of this name is changed.
			foreach (var c in go.GetComponents<Component>())
			{
				const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
				var field = c.GetType().GetField(member, all);
				var prop = field == null ? c.GetType().GetProperty(member, all) : null;
				if (field == null && prop == null) continue;
				var type = field?.FieldType ?? prop.PropertyType;
				if (index >= 0)
				{
					// The element is written into the existing array, so its length stays the
					// same; an index past its end throws IndexOutOfRangeException.
					var array = (Array)(field != null ? field.GetValue(c) : prop.GetValue(c));
					array.SetValue(Parse(text, type.GetElementType()), index);
				}
				else if (field != null) field.SetValue(c, Parse(text, type));
				else prop.SetValue(c, Parse(text, type));
				return;
			}
			throw new ArgumentException("no member " + member + " on " + path);
		}

		static object Parse(string text, Type type)
		{
			if (type == typeof(string)) return text;
			if (type.IsEnum) return Enum.Parse(type, text);
			if (type.IsArray)
				return text.Split(',').Select(s => Parse(s.Trim(), type.GetElementType())).ToArray().ToTyped(type.GetElementType());
			if (type == typeof(GameObject)) return FindAny(text) ?? throw new ArgumentException("no object at " + text);
			if (typeof(Component).IsAssignableFrom(type)) return (FindAny(text) ?? throw new ArgumentException("no object at " + text)).GetComponent(type);
			if (typeof(UnityEngine.Object).IsAssignableFrom(type))
			{
				var asset = (UnityEngine.Object)Activator.CreateInstance(type);
				asset.name = text;
				return asset;
			}
			return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		}

		void Add(string path, string className)
		{
			var type = SceneBuilder.GameAssembly.GetType(className) ?? typeof(Engine).Assembly.GetType("UnityEngine.UI." + className)
				?? throw new ArgumentException("no class " + className);
			var go = FindAny(path);
			// A path that does not exist yet is created and ends up active. An existing object
			// keeps its own active state, which is restored only after the component has been
			// added and filled while the object is inactive.
			bool wasActive = go == null || go.activeSelf;
			go ??= MakePath(path);
			go.SetActive(false);
			SceneBuilder.Fill(go.AddComponent(type));
			go.SetActive(wasActive);
		}

		/// <summary>
		/// Creates missing ancestors first: for A/B/C where only A exists, B is made under A and C
		/// under B. A name without a slash makes a new root.
		/// </summary>
		static GameObject MakePath(string path)
		{
			var slash = path.LastIndexOf('/');
			var parent = slash < 0 ? null : FindAny(path.Substring(0, slash)) ?? MakePath(path.Substring(0, slash));
			var go = new GameObject(path.Substring(slash + 1));
			if (parent != null) go.transform.SetParent(parent.transform, false);
			return go;
		}

		// ---- What the screen shows ----

		public string State()
		{
			var sb = new StringBuilder();
			var ui = UnityEngine.Object.FindObjectOfType(typeof(UIController)) as UIController;
			string shown = ui.m_TitleObj.activeSelf ? "title" : ui.m_GameObj.activeSelf ? "play" : ui.m_ClearObj.activeSelf ? "clear" : "none";
			sb.Append("screen: ").Append(shown);
			if (shown == "play") sb.Append(' ').Append(ApplicationController.nowScreenNo);
			var wall = UnityEngine.Object.FindObjectOfType(typeof(PanelWall)) as PanelWall;
			foreach (Transform screen in wall.m_PanelWallCanvasParent) sb.Append(" (").Append(Path(screen)).Append(')');
			sb.AppendLine();
			if (shown == "title")
				sb.AppendLine("title buttons: " + string.Join(" ", ui.m_TitleButtonObj.Children().Where(o => o.activeSelf && o.name.EndsWith("Button")).Select(o => o.name)));
			foreach (Transform board in ui.canvasParent)
				sb.AppendLine("board: " + Path(board));
			sb.AppendLine("events: " + string.Concat(ApplicationController.eventInfo));
			sb.AppendLine("items: " + string.Concat(ApplicationController.itemInfo));
			if (shown == "play")
			{
				var frame = ui.m_GameObj.GetComponentInChildren<ItemObj>();
				sb.AppendLine("frame: " + string.Join(" ", Enumerable.Range(0, 6).Select(i =>
					(frame.m_ItemImage[i].enabled && frame.m_ItemImage[i].sprite != null ? frame.m_ItemImage[i].sprite.name : "-") + (frame.m_SelectMarkObj[i].activeSelf ? "*" : ""))));
			}
			if (Engine.Sounds.Count > 0) sb.AppendLine("sounds: " + string.Join(", ", Engine.Sounds));
			foreach (var l in Engine.Log) sb.AppendLine(l);
			// Sounds and log are emptied after each report, so every State shows only what
			// happened since the previous one.
			Engine.Sounds.Clear();
			Engine.Log.Clear();
			return sb.ToString();
		}

		public static string Path(Transform t) => t.parent == null ? t.gameObject.name : Path(t.parent) + "/" + t.gameObject.name;
	}

	static class Extensions
	{
		public static Array ToTyped(this object[] values, Type elementType)
		{
			var array = Array.CreateInstance(elementType, values.Length);
			for (int i = 0; i < values.Length; i++) array.SetValue(values[i], i);
			return array;
		}

		public static T GetComponentInChildren<T>(this GameObject go) =>
			go.GetComponent<T>() ?? go.transform.Cast<Transform>().Select(t => t.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

		public static GameObject[] Children(this GameObject go) =>
			go.transform.Cast<Transform>().Select(t => t.gameObject).ToArray();
	}
}
