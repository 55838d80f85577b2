// Stand-in for the Unity engine (not Unity's code): animation clips by name and length, audio as
// printed lines, and Resources read from the Resources folder beside the program.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum PlayMode { StopSameLayer, StopAll }

	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

	public class AnimationClip : Object
	{
		public float length = 1;
	}

	public class AnimationState
	{
		public int layer;
		public WrapMode wrapMode;
		internal float length = 1, startTime;
		internal bool playing;

		internal bool IsPlaying ()
		{
			return playing && (wrapMode == WrapMode.Loop || Time.time - startTime < length);
		}
	}

	public class Animation : Behaviour
	{
		[NonSerialized] Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();

		public void AddClip (AnimationClip clip, string newName) { this [newName].length = clip.length; }

		public AnimationState this [string name] {
			get {
				AnimationState state;
				if (!states.TryGetValue (name, out state))
					states [name] = state = new AnimationState ();
				return state;
			}
		}

		public bool Play (string name) { return Play (name, PlayMode.StopSameLayer); }

		public bool Play (string name, PlayMode mode)
		{
			if (mode == PlayMode.StopAll)
				Stop ();
			// Plays without stopping other states on the same layer, which Unity does for
			// StopSameLayer.
			AnimationState state = this [name];
			state.playing = true;
			state.startTime = Time.time;
			return true;
		}

		/// <summary>
		/// Starts the clip at once and ignores the fade length, while Unity blends over that time.
		/// </summary>
		public void CrossFade (string name, float fadeLength) { Play (name); }

		public void Stop () { foreach (AnimationState state in states.Values) state.playing = false; }

		public void Stop (string name) { this [name].playing = false; }

		public bool IsPlaying (string name) { return this [name].IsPlaying (); }

		public bool isPlaying {
			get {
				foreach (AnimationState state in states.Values)
					if (state.IsPlaying ())
						return true;
				return false;
			}
		}

		internal override void CopyFrom (Component source)
		{
			foreach (KeyValuePair<string, AnimationState> pair in ((Animation)source).states)
				this [pair.Key].length = pair.Value.length;
		}
	}

	public class AudioClip : Object
	{
		public float length;
	}

	/// <summary>The device's speaker: a clip that starts on an enabled, unmuted source of an active object prints a line.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1, minDistance = 1, spread;
		public int priority = 128;
		public bool mute, playOnAwake;
		[NonSerialized] internal bool wasOn;

		internal bool isOn { get { return enabled && gameObject.activeInHierarchy && !destroyed; } }

		public void Play () { PlayOneShot (clip); }

		public void PlayOneShot (AudioClip clip) { PlayOneShot (clip, 1); }

		public void PlayOneShot (AudioClip clip, float volumeScale)
		{
			if (isOn && !mute)
				Emit (clip);
		}

		/// <summary>
		/// Does nothing, unlike Unity, which stops the playing clip.
		/// </summary>
		public void Stop () { }

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) { Emit (clip); }

		static void Emit (AudioClip clip)
		{
			if (clip != null)
				Console.WriteLine ("[audio] " + clip.name);
		}
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture { }

	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object> ();

		public static Object Load (string path) { return Load (path, typeof(Object)); }

		public static Object Load (string path, Type systemTypeInstance)
		{
			Object asset;
			if (!loaded.TryGetValue (path, out asset)) {
				string file = Path.Combine (AppContext.BaseDirectory, "Resources", path);
				// Only PNG images and WAV clips are found here, while Unity's Resources loads many
				// asset types.
				if (File.Exists (file + ".png")) {
					byte[] png = File.ReadAllBytes (file + ".png");
					asset = new Texture2D { name = path, width = BigEndian (png, 16), height = BigEndian (png, 20) };
				} else if (File.Exists (file + ".wav"))
					asset = new AudioClip { name = path };
				loaded [path] = asset;
			}
			return asset != null && systemTypeInstance.IsInstanceOfType (asset) ? asset : null;
		}

		static int BigEndian (byte[] data, int at) { return data [at] << 24 | data [at + 1] << 16 | data [at + 2] << 8 | data [at + 3]; }
	}
}
