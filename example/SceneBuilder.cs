/*
 * Builds in code the scene that the editor would load: the tagged controllers, the title, play and
 * clear objects with their buttons, and an inactive root of templates, one for every prefab field.
 * Every empty reference field then gets a placeholder named after it (see Fill).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AutoLocalization;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

namespace Example
{
	/// <summary>
	/// Build makes the tagged controller roots and the canvas objects and wires UIController's
	/// fields to them. It then creates the templates, and last runs Fill on each component of each
	/// object present at that point.
	/// </summary>
	public static class SceneBuilder
	{
		/// <summary>
		/// Game types are those of this assembly; Fill, SerializedFields and Host's static reset
		/// act only on them.
		/// </summary>
		public static readonly Assembly GameAssembly = typeof(ApplicationController).Assembly;

		// Children that the scripts look up with transform.Find.
		static readonly Dictionary<string, string[]> s_FindPaths = new Dictionary<string, string[]>
		{
			["ScreenLeftButton"] = new[] { "Image" }, ["ScreenRightButton"] = new[] { "Image" },
			["LeftButton"] = new[] { "Image" }, ["RightButton"] = new[] { "Image" }, ["BackButton"] = new[] { "Image" },
			["GetItemButton"] = new[] { "ItemImage" },
			["HintBase"] = new[] { "HintRightButton/RightImageObj/Image", "HintLeftButton/LeftImageObj/Image", "HintAnswerButton/AnswerImageObj" },
			["AnswerBase"] = new[] { "HintRightButton/RightImageObj/Image", "HintLeftButton/LeftImageObj/Image" },
		};

		// Components for the children found by those paths.
		static readonly Dictionary<string, string> s_FoundComponents = new Dictionary<string, string>
		{
			["HintRightButton"] = "HintRightButton", ["HintLeftButton"] = "HintLeftButton", ["HintAnswerButton"] = "HintAnswerButton",
		};

		// Prefab fields whose class is not named after the field.
		static readonly Dictionary<string, string> s_PrefabClasses = new Dictionary<string, string>
		{
			["m_ZoomHidariMonitorBoardPrefab"] = "MonitorBoard", ["m_ZoomMigiMonitorBoardPrefab"] = "MonitorBoard",
			["m_ZoomHintHidariMonitorBoardPrefab"] = "MonitorBoard", ["m_ZoomHintNakaMonitorBoardPrefab"] = "MonitorBoard",
			["m_ZoomHintMigiMonitorBoardPrefab"] = "MonitorBoard", ["m_ErrorAdsBoardPrefab"] = "ErrorMovieAdBoard",
			["m_KusuriObjPrefab"] = "KusuriObj",
		};

		// Placeholder objects that carry a game component of their own.
		static readonly Dictionary<string, Type> s_FieldComponents = new Dictionary<string, Type>
		{
			["m_LockImageObj"] = typeof(LockImageObj),
			["m_Page1Obj"] = typeof(HowToPlayPage1), ["m_Page2Obj"] = typeof(HowToPlayPage), ["m_Page3Obj"] = typeof(HowToPlayPage),
			["m_Page4Obj"] = typeof(HowToPlayPage), ["m_Page5Obj"] = typeof(HowToPlayPage),
		};

		// Placeholders that stand inside another field's placeholder: field → that field.
		static readonly Dictionary<string, string> s_Containers = new Dictionary<string, string>
		{
			["m_TitleText"] = "m_TitleTextObj", ["m_EscapeGameText"] = "m_TitleTextObj",
			["m_ARTitleText"] = "m_ARTitleTextObj", ["m_AREscapeGameText"] = "m_ARTitleTextObj",
		};

		// Text placeholders that show a localized text: "Class.field" → its key.
		static readonly Dictionary<string, LocalizedTextKey> s_TextKeys = new Dictionary<string, LocalizedTextKey>
		{
			["TitleUIObj.m_TitleText"] = LocalizedTextKey.Title, ["TitleUIObj.m_EscapeGameText"] = LocalizedTextKey.EscapeGame,
			["TitleButtonObj.m_StartButtonTextObj"] = LocalizedTextKey.BtnPlayStart, ["TitleButtonObj.m_LoadButtonTextObj"] = LocalizedTextKey.BtnLoadGame,
			["TitleButtonObj.m_HowToPlayButtonTextObj"] = LocalizedTextKey.BtnHowToPlay,
			["SoundBoard.m_MusicTitleTextObj"] = LocalizedTextKey.Music, ["SoundBoard.m_SoundTitleTextObj"] = LocalizedTextKey.Sound,
			["LanguageBoard.m_LanguageTitleTextObj"] = LocalizedTextKey.Language,
			["NewGameKakuninBoard.m_Text1Obj"] = LocalizedTextKey.LostData, ["NewGameKakuninBoard.m_Text2Obj"] = LocalizedTextKey.WantToProceed,
			["WatchAdsBoard.m_TextObj"] = LocalizedTextKey.WatchAds, ["WatchAdsBoard.m_NetTextObj"] = LocalizedTextKey.AdsInternet,
			["WatchAdsAnswerBoard.m_TextObj"] = LocalizedTextKey.Answer, ["WatchAdsAnswerBoard.m_NetTextObj"] = LocalizedTextKey.AdsInternet,
			["ErrorMovieAdBoard.m_Text1Obj"] = LocalizedTextKey.AdsError, ["ErrorMovieAdBoard.m_Text2Obj"] = LocalizedTextKey.TryAgain,
			["ClearObj.m_TextObj"] = LocalizedTextKey.EscapeSuccess,
		};

		// Templates that the scripts find by a tag of their own name.
		static readonly HashSet<string> s_TaggedTemplates = new HashSet<string> { "ZoomItemBoard", "HintBoard", "Screen750" };

		/// <summary>
		/// Hint templates are Hint0 to Hint33; entries 1 to AnswerCount of them get m_OnAnswer set.
		/// </summary>
		public const int HintCount = 34;
		public const int AnswerCount = 11;

		public static void Build()
		{
			// Controller roots carry a tag of their own name because the scripts reach them with
			// FindWithTag, as ItemObj does for UIController and AudioMixerController.
			// GameplayController's object is tagged GameController.
			var ui = Root("UIController", "UIController").AddComponent<UIController>();
			Root("ApplicationController", "ApplicationController").AddComponent<ApplicationController>().setVersionNo = 1;
			var gameplay = Root("GameController", "GameController").AddComponent<GameplayController>();
			Root("AudioMixerController", "AudioMixerController").AddComponent<AudioMixerController>();
			var ads = Root("AdController", "AdController");
			ads.AddComponent<MovieAdController>();
			ads.AddComponent<AdController>().m_AdmobBannerUnitId = "stand-in-banner-unit";
			// These roots stay untagged but must keep their names, since AdController finds
			// AdfurikunBannerUtility with GameObject.Find.
			Root("AdfurikunBannerUtility").AddComponent<AdfurikunBannerUtility>();
			Root("AdfurikunMovieRewardUtility").AddComponent<AdfurikunMovieRewardUtility>();
			Root("AdfurikunMovieInterstitialUtility").AddComponent<AdfurikunMovieInterstitialUtility>();
			Root("ReviewManager").AddComponent<ReviewManager>();

			var walls = Root("PanelWalls");
			var panelWall = Child(walls, "PanelWall", "PanelWall").AddComponent<PanelWall>();
			// State lists the children of this transform as the screens on the wall.
			panelWall.m_PanelWallCanvasParent = Child(panelWall.gameObject, "PanelWallCanvas").AddComponent<PanelWallCanvas>().transform;

			var canvas = Root("Canvas");
			var title = Child(canvas, "Title"); title.AddComponent<TitleObj>();
			var titleUI = Child(canvas, "TitleUI").AddComponent<TitleUIObj>();
			var titleButtons = Child(canvas, "TitleButton").AddComponent<TitleButtonObj>();
			titleButtons.m_StartButtonObj = Child(titleButtons.gameObject, "StartButton"); titleButtons.m_StartButtonObj.AddComponent<StartButton>();
			titleButtons.m_LoadButtonObj = Child(titleButtons.gameObject, "LoadButton"); titleButtons.m_LoadButtonObj.AddComponent<LoadGameButton>();
			titleButtons.m_MoveButtonObj = Child(titleButtons.gameObject, "MoveButton");
			Child(titleButtons.gameObject, "HowToPlayButton").AddComponent<HowToPlayButton>();
			titleUI.m_TitleButtonObj = titleButtons.gameObject;
			titleUI.m_LanguageButtonObj = Child(titleUI.gameObject, "LanguageButton"); titleUI.m_LanguageButtonObj.AddComponent<LanguageButton>();
			titleUI.m_MyAdsBannerButtonObj = Child(titleUI.gameObject, "MyAdsBannerButton"); titleUI.m_MyAdsBannerButtonObj.AddComponent<MyAdsBannerButton>();
			Child(titleUI.gameObject, "BrarodexBannerButton").AddComponent<BrarodexBannerButton>();

			var game = Child(canvas, "Game");
			var menu = Child(game, "Menu").AddComponent<MenuObj>();
			menu.m_MenuButtonObj = Child(menu.gameObject, "MenuButton"); menu.m_MenuButtonObj.AddComponent<MenuButton>();
			menu.m_MusicButtonObj = Child(menu.gameObject, "MusicButton", "MenuMusicButton"); menu.m_MusicButtonObj.AddComponent<MenuMusicButton>();
			menu.m_HintButtonObj = Child(menu.gameObject, "HintButton"); menu.m_HintButtonObj.AddComponent<HintButton>();
			// ItemObj lives under Game, where State looks for it to print the item frame.
			gameplay.m_ItemObj = Child(game, "Item");
			gameplay.m_ItemObj.AddComponent<ItemObj>();

			var clear = Child(canvas, "Clear");
			clear.AddComponent<ClearObj>();
			Child(clear, "ClearButtons").AddComponent<ClearButtonObj>();
			Child(clear, "ShareButton").AddComponent<ShareButton>();

			ui.m_PanelWallsObj = walls;
			ui.m_TitleObj = title;
			ui.m_TitleUIObj = titleUI.gameObject;
			ui.m_GameObj = game;
			ui.m_ClearObj = clear;
			ui.m_AdPanelObj = Child(canvas, "AdPanel");
			ui.m_MenuButtonObj = menu.m_MenuButtonObj;
			ui.m_TitleButtonObj = titleButtons.gameObject;
			// State prints each child of Boards as a board.
			ui.canvasParent = Child(canvas, "Boards").transform;

			// The title, play and clear objects wait for UIController to show them.
			foreach (var shown in new[] { title, titleUI.gameObject, titleButtons.gameObject, game, clear }) shown.SetActive(false);

			var templates = Root("Templates");
			// Made inactive before any template is added. FindAny still reaches the templates,
			// while GameObject.Find, used by tap, does not.
			templates.SetActive(false);
			// Must run before the loop below, which adds buttons to ui.m_MenuBoardPrefab, a
			// template set here.
			MakeTemplates(ui, templates);
			MakeTemplates(panelWall, templates);
			foreach (var button in new[] { typeof(MusicButton), typeof(DebugSaveButton), typeof(DebugLoadButton) })
				Child(ui.m_MenuBoardPrefab, button.Name).AddComponent(button);

			// A snapshot is taken because Fill creates objects. Their game components are not in
			// this list but are filled by the Fill calls inside Placeholder and Fill itself, and
			// Fill skips the Image, Text and Animation they carry.
			foreach (var go in Engine.All().ToList())
				foreach (var c in go.GetComponents<Component>())
					Fill(c);
		}

		static void MakeTemplates(MonoBehaviour owner, GameObject templates)
		{
			// Only public GameObject fields whose names end in Prefab become templates.
			foreach (var f in owner.GetType().GetFields().Where(f => f.FieldType == typeof(GameObject) && f.Name.EndsWith("Prefab")))
				f.SetValue(owner, Template(templates, f.Name));
		}

		static GameObject Template(GameObject templates, string fieldName)
		{
			// Strips m_ and Prefab: m_HintBoardPrefab gives HintBoard, which becomes the object's
			// name, its tag if listed and, by default, its class.
			string name = fieldName.Substring(2, fieldName.Length - 2 - "Prefab".Length);
			var go = Child(templates, name, s_TaggedTemplates.Contains(name) ? name : null);
			// With no class of that name in the game assembly, the template stays a bare object.
			var type = GameAssembly.GetType(s_PrefabClasses.TryGetValue(fieldName, out var cls) ? cls : name);
			if (type != null) go.AddComponent(type);
			if (type == typeof(HintBoard))
			{
				var board = go.GetComponent<HintBoard>();
				board.m_HintPrefab = Enumerable.Range(0, HintCount).Select(i => Numbered(templates, "Hint", i, typeof(HintBase))).ToArray();
				// m_OnAnswer is true for Hint1 to Hint11 and false for Hint0 and Hint12 to Hint33.
				for (int i = 0; i < HintCount; i++) board.m_HintPrefab[i].GetComponent<HintBase>().m_OnAnswer = i >= 1 && i <= AnswerCount;
			}
			if (type == typeof(AnswerBoard))
			{
				var board = go.GetComponent<AnswerBoard>();
				board.m_AnswerPrefab = Enumerable.Range(0, AnswerCount).Select(i => Numbered(templates, "Answer", i, typeof(AnswerBase))).ToArray();
				// Answer0 to Answer10 are paired with the numbers 1 to 11.
				board.m_AnswerNo = Enumerable.Range(1, AnswerCount).ToArray();
			}
			// Each Screen830 template gets its own KusuriObj template by the same route, with the
			// class taken from s_PrefabClasses.
			if (type == typeof(Screen830)) go.GetComponent<Screen830>().m_KusuriObjPrefab = Template(templates, "m_KusuriObjPrefab");
			return go;
		}

		static GameObject Numbered(GameObject templates, string name, int i, Type type)
		{
			// Hint and 0 give Hint0.
			var go = Child(templates, name + i);
			go.AddComponent(type);
			return go;
		}

		// ---- Generic parts ----

		static GameObject Root(string name, string tag = null) => new GameObject(name) { tag = tag ?? "Untagged" };

		public static GameObject Child(GameObject parent, string name, string tag = null)
		{
			var go = Root(name, tag);
			// Passing false keeps the child's local position, rotation and scale as they are.
			go.transform.SetParent(parent.transform, false);
			return go;
		}

		static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			// Walks up the base types while they are still game classes, so engine base classes
			// are left out. DeclaredOnly stops each level from returning inherited fields again.
			// Public or [SerializeField] fields that are not readonly are yielded.
			for (var t = type; t != null && t.Assembly == GameAssembly; t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly && (f.IsPublic || f.GetCustomAttribute<SerializeField>() != null)) yield return f;
		}

		/// <summary>
		/// Gives each empty reference field of a game component a placeholder named after the field:
		/// a child object (with Image, Text and Animation, the components the scripts ask for), a
		/// child with the field's component, or a named sprite, clip, texture or mixer. Also adds the
		/// children that the component finds by name.
		/// </summary>
		public static void Fill(Component c)
		{
			// Engine components such as Image or Text are left as they are.
			if (c.GetType().Assembly != GameAssembly) return;
			var owner = c.gameObject;
			foreach (var f in SerializedFields(c.GetType()))
			{
				// Array fields are filled slot by slot, keeping the array's length, and only when
				// the array exists: ItemObj's six-slot m_ItemImage gives children m_ItemImage0 to
				// m_ItemImage5. A destroyed engine object compares equal to null and is replaced
				// too.
				if (f.FieldType.IsArray && f.GetValue(c) is Array array && IsReference(f.FieldType.GetElementType()))
				{
					for (int i = 0; i < array.Length; i++)
						if (array.GetValue(i) == null || (array.GetValue(i) is UnityEngine.Object o && o == null))
							array.SetValue(Placeholder(owner, f.Name + i, f.FieldType.GetElementType()), i);
				}
				else if (IsReference(f.FieldType) && f.GetValue(c) is null)
				{
					// Fields listed in s_Containers are created inside the object held by their
					// container field rather than on the component's own object.
					var parent = s_Containers.TryGetValue(f.Name, out var box) ? (GameObject)c.GetType().GetField(box).GetValue(c) : owner;
					f.SetValue(c, Placeholder(parent, f.Name, f.FieldType));
					// The localized key is looked up by Class.field, and LocalizedText goes on the
					// child just created.
					if (s_TextKeys.TryGetValue(c.GetType().Name + "." + f.Name, out var key))
						parent.transform.Find(f.Name).gameObject.AddComponent<LocalizedText>().m_Key = key;
				}
			}
			// For classes in s_FindPaths, each path segment is found or created in turn, so
			// HintRightButton/RightImageObj/Image makes up to three levels and reuses any that
			// already exist.
			if (s_FindPaths.TryGetValue(c.GetType().Name, out var paths))
				foreach (var path in paths)
				{
					Transform t = owner.transform;
					foreach (var part in path.Split('/'))
					{
						var next = t.Find(part);
						if (next == null)
						{
							var go = PlaceholderObject(t.gameObject, part);
							// Segments listed in s_FoundComponents get that game component, which
							// is filled in turn.
							if (s_FoundComponents.TryGetValue(part, out var cls)) Fill(go.AddComponent(GameAssembly.GetType(cls)));
							next = go.transform;
						}
						t = next;
					}
				}
		}

		static bool IsReference(Type t) => t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t) || t == typeof(Sprite) || t == typeof(AudioClip) || t == typeof(Texture2D) || t == typeof(AudioMixer);

		static object Placeholder(GameObject owner, string name, Type type)
		{
			// Assets are not objects in the scene; a new one is made and named after the field.
			if (type == typeof(Sprite) || type == typeof(AudioClip) || type == typeof(Texture2D) || type == typeof(AudioMixer))
			{
				var asset = (UnityEngine.Object)Activator.CreateInstance(type);
				asset.name = name;
				return asset;
			}
			var go = PlaceholderObject(owner, name);
			// Listed field names also get their game component, which is filled at once.
			if (s_FieldComponents.TryGetValue(name, out var own)) Fill(go.AddComponent(own));
			// This runs after the Fill above, so the lock image's m_UnlockObj can already be set
			// when it is hidden.
			if (go.GetComponent<LockImageObj>() is LockImageObj lockImage) lockImage.m_UnlockObj.SetActive(false);
			// The type is compared exactly, so HowToPlayPage1 stays active while pages 2 to 5
			// start hidden.
			if (own == typeof(HowToPlayPage)) go.SetActive(false);
			if (type == typeof(GameObject)) return go;
			if (typeof(Transform).IsAssignableFrom(type)) return go.transform;
			// A field of type Image, Text or Animation gets the one the child already has; any
			// other component type is added and then filled.
			var existing = go.GetComponent(type);
			if (existing != null) return existing;
			var c = go.AddComponent(type);
			// An audio source gets a clip named owner.field.
			if (c is AudioSource source) source.clip = new AudioClip { name = owner.name + "." + name };
			Fill(c);
			return c;
		}

		static GameObject PlaceholderObject(GameObject owner, string name)
		{
			// Each such child carries Image, Text and Animation, whatever the field's type.
			var go = Child(owner, name);
			go.AddComponent<Image>();
			go.AddComponent<Text>();
			go.AddComponent<Animation>();
			return go;
		}
	}
}
