// Stand-in for the Unity engine's audio (UnityEngine, UnityEngine.Audio). Silent: clips are named lengths, an
// AudioSource's time runs with the frames (unscaled) while playing and playback ends at the clip's length;
// AudioMixer keeps the exposed values it is given.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; private set; }
		/// <summary>A blank placeholder clip (the stand-in's own constructor).</summary>
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		bool playing, paused;
		float t;

		public bool isPlaying => playing && !paused && isActiveAndEnabled;
		public float time { get => t; set => t = value; }
		public void Play() { playing = clip != null; paused = false; t = 0f; }
		public void Pause() => paused = playing;
		public void Stop() { playing = paused = false; t = 0f; }
		internal override void Added() => Engine.tickers.Add(this);
		internal override void Removed() => Engine.tickers.Remove(this);
		internal override void Tick(float dt)
		{
			if (!en || !playing || paused) return;
			t += dt;
			if (clip != null && t < clip.length) return;
			if (loop && clip != null && clip.length > 0f) t %= clip.length; else { playing = false; t = 0f; }
		}
	}

}

namespace UnityEngine.Audio
{
	public class AudioMixer : Object
	{
		readonly Dictionary<string, float> values = new Dictionary<string, float>();
		public AudioMixer(string name) { this.name = name; }
		public bool SetFloat(string name, float value) { values[name] = value; return true; }
		public bool GetFloat(string name, out float value) => values.TryGetValue(name, out value);
	}
}
