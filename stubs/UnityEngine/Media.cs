// Stand-in for Unity's Animation, AnimationClip, AnimationState, AudioSource, AudioClip,
// ParticleSystem and ParticleEmitter (engine not available here): nothing is drawn or heard; each
// plays for its clip's length in stand-in time and then stops (a blank clip is 0.5 s long).
using System.Collections.Generic;

namespace UnityEngine
{
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public sealed class AnimationClip : Object
	{
		/// <summary>
		/// Every clip is 0.5 s long in this stub, whereas Unity gives the clip's real length.
		/// </summary>
		public float length { get { return 0.5f; } }
	}

	public sealed class AnimationState : TrackedReference
	{
		internal Animation owner;
		internal bool playing;
		internal float start;
		AnimationClip _clip;
		string _name;

		internal AnimationState(Animation owner, AnimationClip clip, string name) {
			this.owner = owner;
			_clip = clip;
			_name = name;
		}

		public AnimationClip clip { get { return _clip; } }
		public string name { get { return _name; } }

		internal bool isPlaying {
			get { return playing && (owner.wrapMode == WrapMode.Loop || Time.time < start + (_clip ? _clip.length : 0)); }
		}
	}

	public sealed class Animation : Behaviour
	{
		List<AnimationState> states = new List<AnimationState>();
		AnimationClip _clip;
		bool _playAutomatically = true;
		WrapMode _wrapMode;

		public AnimationClip clip { get { return _clip; } set { _clip = value; } }
		public bool playAutomatically { get { return _playAutomatically; } set { _playAutomatically = value; } }
		public WrapMode wrapMode { get { return _wrapMode; } set { _wrapMode = value; } }

		public AnimationState this[string name] {
			get {
				foreach (AnimationState s in states) {
					if (s.name == name) return s;
				}
				return null;
			}
		}

		public void AddClip(AnimationClip clip, string newName) {
			states.RemoveAll(delegate(AnimationState s) { return s.name == newName; });
			states.Add(new AnimationState(this, clip, newName));
		}

		public AnimationClip GetClip(string name) {
			AnimationState s = this[name];
			return s ? s.clip : null;
		}

		public bool Play() {
			if (!_clip) return false;
			AnimationState state = states.Find(delegate(AnimationState s) { return s.clip == _clip; });
			if (state == null) {
				state = new AnimationState(this, _clip, _clip.name);
				states.Add(state);
			}
			return Play(state);
		}

		public bool Play(string animation) {
			return Play(animation, PlayMode.StopSameLayer);
		}

		/// <summary>
		/// The mode is ignored here, so every state of this Animation stops, whereas Unity stops
		/// only states on the same layer unless StopAll is given.
		/// </summary>
		public bool Play(string animation, PlayMode mode) {
			AnimationState s = this[animation];
			if (!s) {
				Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
				return false;
			}
			return Play(s);
		}

		bool Play(AnimationState state) {
			Stop();
			state.playing = true;
			state.start = Time.time;
			return true;
		}

		public void Stop() {
			foreach (AnimationState s in states) s.playing = false;
		}

		public bool isPlaying {
			get { return states.Exists(delegate(AnimationState s) { return s.isPlaying; }); }
		}

		public bool IsPlaying(string name) {
			AnimationState s = this[name];
			return s && s.isPlaying;
		}

		internal override void Enabled() {
			if (_playAutomatically && !isPlaying) Play();
		}

		internal override void Cloned() {
			List<AnimationState> old = states;
			states = new List<AnimationState>();
			foreach (AnimationState s in old) states.Add(new AnimationState(this, s.clip, s.name));
		}
	}

	public sealed class AudioClip : Object
	{
		/// <summary>
		/// Every audio clip is 0.5 s long in this stub, unlike Unity, where length is the clip's
		/// real duration.
		/// </summary>
		public float length { get { return 0.5f; } }
	}

	public sealed class AudioSource : Behaviour
	{
		AudioClip _clip;
		bool playing;
		float start, oneShotEnd = -1;

		public AudioClip clip { get { return _clip; } set { _clip = value; } }
		public bool loop { get; set; }
		public bool mute { get; set; }
		public float pitch { get; set; }
		public float volume { get; set; }
		public bool playOnAwake { get; set; }

		public AudioSource() {
			pitch = 1;
			volume = 1;
			playOnAwake = true;
		}

		bool clipPlaying {
			// pitch does not change how long a clip plays here, whereas in Unity a higher pitch
			// plays it faster.
			get { return playing && _clip && (loop || Time.time < start + _clip.length); }
		}

		public bool isPlaying {
			get { return clipPlaying || Time.time < oneShotEnd; }
		}

		// Seconds into the clip.
		public float time {
			get { return clipPlaying ? (Time.time - start) % _clip.length : 0; }
		}

		// A disabled source or one on an inactive object does not play, as in Unity.
		public void Play() {
			if (!_clip || !enabled || !go.activeInHierarchy) return;
			playing = true;
			start = Time.time;
		}

		public void PlayOneShot(AudioClip clip) {
			if (!clip || !enabled || !go.activeInHierarchy) return;
			oneShotEnd = Mathf.Max(oneShotEnd, Time.time + clip.length);
		}

		public void Stop() {
			playing = false;
			oneShotEnd = -1;
		}

		internal override void Enabled() {
			if (playOnAwake) Play();
		}

		internal override void Cloned() {
			Stop();
		}
	}

	public sealed class ParticleSystem : Component
	{
		bool playing;
		float start;

		// Kept, not used: every system plays for 0.5 s.
		public float playbackSpeed { get; set; }

		public bool isPlaying {
			get { return playing && Time.time < start + 0.5f; }
		}

		public void Play() {
			playing = true;
			start = Time.time;
		}

		public void Stop() {
			playing = false;
		}

		/// <summary>
		/// Empty in this stub, whereas Unity's Clear removes the particles already emitted.
		/// </summary>
		public void Clear() {}

		// Plays on awake, as a system of the scene does.
		internal override void Enabled() {
			Play();
		}

		internal override void Cloned() {
			playing = false;
		}
	}

	public class ParticleEmitter : Component
	{
		public bool emit { get; set; }

		/// <summary>
		/// Empty here, unlike Unity's legacy emitter, which spawns particles.
		/// </summary>
		public void Emit() {}

		public void ClearParticles() {}
	}
}
