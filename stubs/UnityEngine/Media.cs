// Stand-in for Unity's engine: Camera, Animation/AnimationState/AnimationClip, AudioSource/AudioClip,
// Renderer/Material/Texture, ParticleSystem/ParticleEmitter. Nothing is drawn or heard: state only.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public Color backgroundColor = Color.black;

		public int pixelWidth
		{
			get { return Screen.width; }
		}

		public int pixelHeight
		{
			get { return Screen.height; }
		}

		/// <summary>The first active, enabled camera in the world.</summary>
		public static Camera main
		{
			get
			{
				// No tag is checked here; Unity's Camera.main takes the first enabled camera
				// tagged MainCamera.
				Camera[] all = allCameras;
				return all.Length > 0 ? all[0] : null;
			}
		}

		public static Camera[] allCameras
		{
			get
			{
				List<Camera> list = new List<Camera>();
				foreach (Component c in World.ActiveComponents())
					if (c is Camera && ((Camera)c)._Enabled)
						list.Add((Camera)c);
				return list.ToArray();
			}
		}
	}

	public class AnimationClip : Object
	{
		public float length = Animation.CLIP_SECONDS;
	}

	public class AnimationState
	{
		public string name;
		public float length = Animation.CLIP_SECONDS;
		public float speed = 1f;
		public float time;
	}

	/// <summary>Keeps play state only; every clip lasts CLIP_SECONDS of scaled game time.</summary>
	public class Animation : Behaviour
	{
		internal const float CLIP_SECONDS = 0.5f;

		public bool playAutomatically = true;
		private Dictionary<string, AnimationState> _States = new Dictionary<string, AnimationState>();
		private Dictionary<string, AnimationClip> _Clips = new Dictionary<string, AnimationClip>();
		private string _Playing;
		private float _PlayStart;

		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				// An unknown name gets a new state here, where Unity's indexer returns null.
				if (!_States.TryGetValue(name, out state))
				{
					state = new AnimationState();
					state.name = name;
					_States[name] = state;
				}
				return state;
			}
		}

		public bool isPlaying
		{
			get { return _Playing != null && Time.time - _PlayStart < CLIP_SECONDS; }
		}

		public bool Play()
		{
			return Play("");
		}

		public bool Play(string animation)
		{
			_Playing = animation;
			_PlayStart = Time.time;
			this[animation].time = 0f;
			// Always true here; Unity returns false when there is no clip to play.
			return true;
		}

		public void Stop()
		{
			_Playing = null;
		}

		public void Rewind()
		{
			_PlayStart = Time.time;
			foreach (AnimationState state in _States.Values)
				state.time = 0f;
		}

		public void Rewind(string name)
		{
			if (_Playing == name)
				_PlayStart = Time.time;
			this[name].time = 0f;
		}

		public AnimationClip GetClip(string name)
		{
			AnimationClip clip;
			// An unknown name gets a new clip here, where Unity returns null.
			if (!_Clips.TryGetValue(name, out clip))
			{
				clip = new AnimationClip();
				clip.name = name;
				_Clips[name] = clip;
			}
			return clip;
		}

		/// <summary>A placeholder Animation always holds at least its one blank clip.</summary>
		public int GetClipCount()
		{
			return _States.Count > 1 ? _States.Count : 1;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool playOnAwake = true;
		private bool _Playing;

		public bool isPlaying
		{
			get { return _Playing; }
		}

		public void Play()
		{
			// Stays playing until Stop, whatever the clip; Unity's isPlaying turns false once a
			// non-looping clip ends.
			_Playing = true;
		}

		public void Stop()
		{
			_Playing = false;
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		public int width;
		public int height;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		[SerializeField]
		private Material _Material;

		public Material material
		{
			get
			{
				if ((object)_Material == null)
					_Material = new Material();
				return _Material;
			}
			set { _Material = value; }
		}
	}

	public class ParticleSystem : Component
	{
		[SerializeField]
		private bool _Loop = true;
		[SerializeField]
		private float _StartLifetimeMultiplier = 1f;

		public MainModule main
		{
			get { return new MainModule(this); }
		}

		/// <summary>Writes through to its particle system, as in Unity.</summary>
		public struct MainModule
		{
			private ParticleSystem _System;

			internal MainModule(ParticleSystem system)
			{
				_System = system;
			}

			public bool loop
			{
				get { return _System._Loop; }
				set { _System._Loop = value; }
			}

			public float startLifetimeMultiplier
			{
				get { return _System._StartLifetimeMultiplier; }
				set { _System._StartLifetimeMultiplier = value; }
			}
		}
	}

	public class ParticleEmitter : Component
	{
		public bool enabled = true;
	}
}
