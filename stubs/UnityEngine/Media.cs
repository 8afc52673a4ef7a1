/*
 * Stand-in for the Unity engine's media, UI and audio components (a host program, not rebuilt).
 * Sprites, textures and clips are blank placeholders with names; components hold their values,
 * and what is played or set on the mixer is written to the host's output.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Sprite : Object { }
	public class Texture2D : Object { }
	public class AudioClip : Object { }

	public static class Resources
	{
		/// <summary>
		/// Any path gives a new Texture2D named by it, even for a missing asset or another asset
		/// type; Unity returns null when nothing is found.
		/// </summary>
		public static Object Load(string path) => new Texture2D { name = path };
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			// isPlaying stays true until Stop, whereas Unity clears it once the clip ends.
			isPlaying = true;
			Engine.Sounds.Add(clip != null ? clip.name : gameObject.name);
		}

		public void Stop() => isPlaying = false;
	}

	/// <summary>Plays each clip for a fixed time; a queued clip follows the one playing.</summary>
	public class Animation : Behaviour
	{
		public const float ClipLength = 1f;
		readonly List<(string clip, float start)> m_Plays = new List<(string, float)>();

		public bool Play(string animation) { m_Plays.Clear(); m_Plays.Add((animation, Time.time)); return true; }
		public void CrossFade(string animation) => Play(animation);
		public void Stop() => m_Plays.Clear();

		public void PlayQueued(string animation)
		{
			float end = m_Plays.Count == 0 ? Time.time : Math.Max(Time.time, m_Plays.Last().start + ClipLength);
			m_Plays.Add((animation, end));
		}

		public bool IsPlaying(string name) => m_Plays.Any(p => p.clip == name && p.start <= Time.time + 1e-4f && Time.time < p.start + ClipLength - 1e-4f);
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public enum ParticleSystemGradientMode { Color, Gradient, TwoColors, TwoGradients, RandomColor }

	public class ParticleSystem : Component
	{
		internal MinMaxGradient m_StartColor;
		public MainModule main => new MainModule { m_System = this };

		public struct MinMaxGradient
		{
			public ParticleSystemGradientMode mode;
			public Color color;
		}

		public struct MainModule
		{
			internal ParticleSystem m_System;
			public MinMaxGradient startColor { get => m_System.m_StartColor; set => m_System.m_StartColor = value; }
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class RawImage : Behaviour
	{
		public Texture2D texture;
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Slider : Behaviour
	{
		public float value;
	}
}

namespace UnityEngine.Audio
{
	public class AudioMixer : Object
	{
		/// <summary>
		/// SetFloat here always returns true; Unity returns false when the mixer exposes no
		/// parameter by that name.
		/// </summary>
		public bool SetFloat(string name, float value)
		{
			Engine.Log.Add($"mixer: {name} = {value:0.##}");
			return true;
		}

		public bool ClearFloat(string name)
		{
			Engine.Log.Add($"mixer: {name} cleared");
			return true;
		}
	}
}

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }
	public class BaseEventData { }
	public delegate void EventFunction<T>(T handler, BaseEventData eventData);

	public static class ExecuteEvents
	{
		/// <summary>Calls the handler interface on each of the target's components that has it.</summary>
		public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
		{
			var handlers = target.m_Components.OfType<T>().ToList();
			foreach (var h in handlers) functor(h, eventData);
			return handlers.Count > 0;
		}
	}
}

namespace UnityEngine.Analytics
{
	public enum AnalyticsResult { Ok }

	public static class Analytics
	{
		public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			Engine.Log.Add("analytics: " + customEventName + " " + string.Join(", ", eventData.Select(kv => kv.Key + "=" + kv.Value)));
			return AnalyticsResult.Ok;
		}
	}
}
