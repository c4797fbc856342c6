// Stand-in for the Unity engine's built-in components and assets (UnityEngine): no rendering, no
// sound device. Textures and clips are placeholders with a name; an AudioSource prints what it plays.
// Own code, written from the game's scripts, the start and the tests.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }

	public sealed class Texture2D : Texture
	{
		public Texture2D(string name) { this.name = name; }
	}

	public sealed class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	/// <summary>A flat picture on the screen: pixelInset in screen pixels, moved by the transform's
	/// x and y as a share of the screen; a higher z lies on top.</summary>
	public sealed class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;

		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}

		public bool HitTest(Vector3 screenPosition) { return enabled && active && GetScreenRect().Contains(screenPosition); }
	}

	public sealed class GUIText : Behaviour
	{
		public string text;
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public bool isPlaying { get; private set; }

		void Say(string what, AudioClip c) { Console.WriteLine("audio: " + what + " " + (c == null ? "none" : c.name) + " (volume " + volume + ")"); }
		public void Play() { isPlaying = true; Say("play", clip); }
		public void Pause() { isPlaying = false; Say("pause", clip); }
		public void PlayOneShot(AudioClip c) { Say("oneshot", c); }
	}

	public sealed class AnimationState
	{
		public float time, normalizedTime, weight;
	}

	/// <summary>Keeps each clip's state; clips move no bones.</summary>
	public sealed class Animation : Behaviour
	{
		internal readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string clipName]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(clipName, out s)) states[clipName] = s = new AnimationState();
				return s;
			}
		}

		public void Blend(string clipName, float targetWeight) { this[clipName].weight = targetWeight; }

		public void Play(string clipName)
		{
			foreach (AnimationState s in states.Values) s.weight = 0;
			this[clipName].weight = 1;
		}
	}

	public sealed class Material
	{
		internal readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>(), scales = new Dictionary<string, Vector2>();
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public void SetTextureScale(string propertyName, Vector2 scale) { scales[propertyName] = scale; }
	}

	public sealed class Renderer : Component
	{
		public Material material = new Material();
	}

	public sealed class Camera : Behaviour
	{
		public static Camera main { get { return (Camera)FindObjectOfType(typeof(Camera)); } }
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	/// <summary>An axis-aligned box around the object's world position.</summary>
	public sealed class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
		internal Vector3 min { get { return transform.position + center - size / 2; } }
		internal Vector3 max { get { return transform.position + center + size / 2; } }
	}

	/// <summary>A marker: triggers report the colliders of objects that carry one.</summary>
	public sealed class Rigidbody : Component { }
}
