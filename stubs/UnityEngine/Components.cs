// Stand-in for the Unity engine: the built-in components and assets that the scripts use. No picture or sound is made.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }
	public class Font : Object { }
	public class Camera : Behaviour { }
	public class CharacterController : Component { }

	// Its position is a point of the viewport, from 0 to 1; pixelInset adds pixels to it.
	public class GUITexture : Behaviour
	{
		public Color color = Color.white;
		public Texture texture;
		public Rect pixelInset;

		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
		public Color color = Color.white;
	}

	public class AnimationState
	{
		// Every clip is a blank placeholder of this length.
		public const float length = 2f;
		public string name;
		public float speed = 1f;
		public float time;
		// The time left to a clip that fades out after a cross-fade.
		internal float fadeLeft;
		public float normalizedTime { get { return time / length; } set { time = value * length; } }
	}

	public class Animation : Behaviour
	{
		public WrapMode wrapMode = WrapMode.Once;
		// Made on first use, so that a copy gets clips of its own.
		List<AnimationState> states;
		AnimationState playing;

		public AnimationState this[string name]
		{
			get
			{
				if (states == null)
					states = new List<AnimationState>();
				AnimationState state = states.Find(s => s.name == name);
				if (state == null)
				{
					state = new AnimationState { name = name };
					states.Add(state);
				}
				return state;
			}
		}

		// Without a name it plays the first clip it holds.
		public void Play()
		{
			if (states != null && states.Count > 0)
				Play(states[0]);
		}

		// The clip that was playing fades out over fadeLength, its time running on.
		public void CrossFade(string animation, float fadeLength)
		{
			AnimationState state = this[animation];
			if (playing != null && playing != state)
				playing.fadeLeft = fadeLength;
			Play(state);
		}

		public bool IsPlaying(string name) { return playing != null && playing.name == name; }

		// The clip that is already playing, or still fading out, goes on from where it is.
		void Play(AnimationState state)
		{
			if (playing != state && state.fadeLeft <= 0f)
				state.time = 0f;
			state.fadeLeft = 0f;
			playing = state;
		}

		internal void Advance()
		{
			if (!enabled || states == null)
				return;
			// Once its fade is over, a clip stops and is rewound.
			foreach (AnimationState state in states)
				if (state != playing && state.fadeLeft > 0f)
				{
					state.time += Time.deltaTime * state.speed;
					state.fadeLeft -= Time.deltaTime;
					if (state.fadeLeft <= 0f)
						state.time = 0f;
				}
			if (playing == null)
				return;
			playing.time += Time.deltaTime * playing.speed;
			if (wrapMode == WrapMode.Loop)
			{
				playing.time %= AnimationState.length;
				if (playing.time < 0f)
					playing.time += AnimationState.length;
			}
			else if (playing.time >= AnimationState.length || playing.time < 0f)
			{
				playing.time = 0f;
				playing = null;
			}
		}
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> parameters;

		public void SetBool(string name, bool value) { Parameters()[name] = value; }
		public void SetTrigger(string name) { Parameters()[name] = true; }
		public bool GetBool(string name) { bool value; return Parameters().TryGetValue(name, out value) && value; }

		Dictionary<string, bool> Parameters()
		{
			if (parameters == null)
				parameters = new Dictionary<string, bool>();
			return parameters;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		bool playing;

		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
	}

	public class ParticleSystem : Component
	{
		public void Play() { }
	}

	public class Material : Object
	{
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public void SetTextureOffset(string name, Vector2 offset) { offsets[name] = offset; }
		public Vector2 GetTextureOffset(string name) { Vector2 offset; return offsets.TryGetValue(name, out offset) ? offset : Vector2.zero; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials;
	}

	// Plain physics: unless it is kinematic, a body falls while it rests on nothing and moves by its velocity each frame.
	public class Rigidbody : Component
	{
		public bool isKinematic;
		public float mass = 1f;
		public Vector3 velocity;

		public void AddForce(Vector3 force) { velocity = velocity + force * 0.02f / mass; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	// Its box is centred on the object and keeps to the world axes.
	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		internal bool Overlaps(BoxCollider other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			return System.Math.Abs(a.x - b.x) * 2f < size.x + other.size.x
				&& System.Math.Abs(a.y - b.y) * 2f < size.y + other.size.y
				&& System.Math.Abs(a.z - b.z) * 2f < size.z + other.size.z;
		}
	}

	public class Collision
	{
		public GameObject gameObject;
		public Rigidbody rigidbody;

		internal Collision(Collider other)
		{
			gameObject = other.gameObject;
			rigidbody = other.GetComponent<Rigidbody>();
		}
	}

	// Moves straight toward its destination at its speed.
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public float stoppingDistance;
		Vector3 destination;
		bool hasDestination;

		public float remainingDistance { get { return hasDestination ? Vector3.Distance(transform.position, destination) : 0f; } }

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			hasDestination = true;
			return true;
		}

		internal void Move(float dt)
		{
			if (!hasDestination)
				return;
			Vector3 gap = destination - transform.position;
			float step = speed * dt;
			if (gap.magnitude <= step)
			{
				transform.position = destination;
				return;
			}
			transform.LookAt(destination);
			transform.position = transform.position + gap.normalized * step;
		}
	}
}
