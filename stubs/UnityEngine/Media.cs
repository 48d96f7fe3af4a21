// Stand-in for Unity's Animation (named states with length, speed, layer and wrap mode), audio
// (AudioSource, AudioClip), Camera (perspective viewport projection), TextMesh, MeshRenderer and
// Canvas. Nothing is rendered or heard: each keeps the state the scripts read back.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Loop = 2
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class AnimationState
	{
		public string name;
		public float length;
		public float speed = 1f;
		public int layer;
		public WrapMode wrapMode;
	}

	public class Animation : Behaviour
	{
		List<AnimationState> states = new List<AnimationState>();
		public WrapMode wrapMode;
		string playing;
		float started;

		public AnimationState this[string name]
		{
			get { return states.Find(s => s.name == name); }
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			states.Add(new AnimationState { name = newName, length = clip.length });
		}

		internal override void OnCloned()
		{
			List<AnimationState> copies = new List<AnimationState>();
			foreach (AnimationState s in states)
				copies.Add(new AnimationState { name = s.name, length = s.length, speed = s.speed, layer = s.layer, wrapMode = s.wrapMode });
			states = copies;
		}

		public bool Play(string animation)
		{
			if (this[animation] == null)
			{
				Debug.Log("The animation state " + animation + " could not be played because it couldn't be found!");
				return false;
			}
			playing = animation;
			started = Time.time;
			return true;
		}

		/// <summary>
		/// Switches at once here, whereas Unity fades the new animation in and the others out, over
		/// 0.3 seconds by default.
		/// </summary>
		public void CrossFade(string animation)
		{
			if (playing != animation || !IsPlaying(animation))
				Play(animation);
		}

		public void Stop()
		{
			playing = null;
		}

		public bool IsPlaying(string name)
		{
			AnimationState s = this[name];
			if (s == null || playing != name)
				return false;
			WrapMode mode = s.wrapMode == WrapMode.Default ? wrapMode : s.wrapMode;
			return mode == WrapMode.Loop || Time.time - started < s.length / Math.Max(s.speed, 0.0001f);
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		bool playing;

		public bool isPlaying
		{
			// Stays true here until Stop, even after the clip's length has passed; in Unity it
			// turns false once a non-looping clip ends.
			get { return playing; }
		}

		public void Play()
		{
			playing = clip != null;
		}

		public void Stop()
		{
			playing = false;
		}

		/// <summary>
		/// Empty body here, whereas Unity plays the clip once at volumeScale.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float farClipPlane = 1000f;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.objects)
					if (go.tag == "MainCamera" && go.activeInHierarchy)
					{
						Camera cam = go.GetComponent<Camera>();
						if (cam != null && cam.enabled)
							return cam;
					}
				return null;
			}
		}

		public float pixelWidth
		{
			get { return Screen.width; }
		}

		public float pixelHeight
		{
			get { return Screen.height; }
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float tan = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
			float aspect = pixelWidth / pixelHeight;
			float z = Math.Abs(local.z) < 1E-06f ? 1E-06f : local.z;
			return new Vector3(0.5f + local.x / (z * tan * aspect) / 2f, 0.5f + local.y / (z * tan) / 2f, local.z);
		}
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Canvas : Behaviour
	{
	}
}
