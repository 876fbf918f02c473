// Stand-in for the Unity engine, which can't be had here: the components the scripts call, with
// no physics, rendering or sound device behind them.
using System.Collections.Generic;

namespace UnityEngine
{
	public class CharacterController : Component
	{
		public void Move(Vector3 motion)
		{
			transform.position += motion;
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	public class Animation : Component
	{
		string playing;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name))
					states[name] = new AnimationState();
				return states[name];
			}
		}

		public void Play(string animation)
		{
			playing = animation;
		}

		public bool IsPlaying(string name)
		{
			return playing == name;
		}
	}

	/// <summary>
	/// Sits at its transform.position in screen fractions (0 to 1), size wide and high around it.
	/// </summary>
	public class GUITexture : Component
	{
		public Vector2 size;

		public bool HitTest(Vector3 screenPosition)
		{
			Vector3 centre = transform.position;
			return System.Math.Abs(screenPosition.x / Screen.width - centre.x) <= size.x / 2
				&& System.Math.Abs(screenPosition.y / Screen.height - centre.y) <= size.y / 2;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}
	}
}
