// Stand-in for Unity's camera, assets, audio, animation, particles and physics: no renderer, audio device or physics engine, only what the scripts read back.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	// Named placeholders for the art and sound that the scene would reference.
	public class Texture : Object
	{
		public Texture (string name)
		{
			this.name = name;
		}
	}

	public sealed class Sprite : Object
	{
		public Sprite (string name)
		{
			this.name = name;
		}
	}

	public sealed class AudioClip : Object
	{
		public AudioClip (string name)
		{
			this.name = name;
		}
	}

	public sealed class Material : Object
	{
		public Material (string name)
		{
			this.name = name;
		}

		public Texture mainTexture { get; set; }
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator int (LayerMask mask)
		{
			return mask.value;
		}
	}

	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public static class Physics
	{
		// No physics engine: a ray hits nothing.
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default(RaycastHit);
			return false;
		}
	}

	public sealed class Camera : Behaviour
	{
		public static Camera main {
			get { return Engine.Objects.Where (g => g.tag == "MainCamera" && g.activeInHierarchy).Select (g => g.GetComponent<Camera> ()).FirstOrDefault (c => c != null && c.enabled); }
		}

		public Vector3 ScreenToViewportPoint (Vector3 position)
		{
			return new Vector3 (position.x / Screen.width, position.y / Screen.height, position.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			Vector3 p = position - transform.position;
			// There is no projection here: the world offset from the camera counts as pixels from
			// the screen centre, unlike Unity, which projects through the camera.
			return new Vector3 (p.x + Screen.width / 2f, p.y + Screen.height / 2f, p.z);
		}

		public Vector3 WorldToViewportPoint (Vector3 position)
		{
			return ScreenToViewportPoint (WorldToScreenPoint (position));
		}

		public Ray ScreenPointToRay (Vector3 position)
		{
			return new Ray { origin = position };
		}
	}

	public sealed class AudioSource : Behaviour
	{
		/// <summary>What was played last (no audio device).</summary>
		public string lastPlayed;

		public void Play ()
		{
			// Records the object's name, where Unity plays the source's assigned clip.
			lastPlayed = name;
		}

		public void PlayOneShot (AudioClip clip, float volumeScale)
		{
			lastPlayed = clip.name;
		}
	}

	public sealed class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public sealed class BoxCollider : Collider
	{
	}

	public sealed class CapsuleCollider : Collider
	{
		public float height;
		public Vector3 center;
	}

	public sealed class Rigidbody : Component
	{
		public Vector3 velocity;

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }

		public void AddForce (Vector3 force)
		{
			// Adds the force straight to velocity, ignoring mass and time step, unlike Unity's
			// default force mode.
			velocity = velocity + force;
		}
	}

	public sealed class Animator : Behaviour
	{
		readonly Dictionary<string, List<KeyValuePair<float, string>>> events = new Dictionary<string, List<KeyValuePair<float, string>>> ();
		double playedAt;
		int nextEvent;

		/// <summary>The state last played.</summary>
		public string state { get; private set; }

		/// <summary>Scene data: a clip's animation event, sent to this object that many seconds after its state is played.</summary>
		public void AddEvent (string stateName, float seconds, string function)
		{
			if (!events.ContainsKey (stateName)) {
				events [stateName] = new List<KeyValuePair<float, string>> ();
			}
			events [stateName].Add (new KeyValuePair<float, string> (seconds, function));
		}

		public void Play (string stateName, int layer, float normalizedTime)
		{
			state = stateName;
			playedAt = Engine.time;
			nextEvent = 0;
		}

		public void CrossFade (string stateName, float normalizedTransitionDuration)
		{
			// Switches state at once with no blend, unlike Unity's crossfade.
			Play (stateName, -1, 0f);
		}

		public void CrossFade (string stateName, float normalizedTransitionDuration, int layer, float normalizedTimeOffset)
		{
			Play (stateName, layer, normalizedTimeOffset);
		}

		internal void Tick ()
		{
			if (state == null || !events.TryGetValue (state, out List<KeyValuePair<float, string>> list)) {
				return;
			}
			while (nextEvent < list.Count && Engine.time >= playedAt + list [nextEvent].Key - 1e-6) {
				gameObject.SendMessage (list [nextEvent++].Value, null);
			}
		}
	}
}
