// Stand-in for the Unity engine: the built-in components the scripts use. Audio prints what it
// would play; there is no physics or rendering.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;

		public void Play () {
			PlayOneShot(clip);
		}

		public void PlayOneShot (AudioClip clip) {
			PlayOneShot(clip, 1);
		}

		/// <summary>A disabled source plays nothing.</summary>
		public void PlayOneShot (AudioClip clip, float volumeScale) {
			if (enabled)
				Console.WriteLine("[audio] " + name + " plays " + (clip == null ? "nothing" : clip.name));
		}
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public enum RigidbodyConstraints {
		None = 0,
		FreezeAll = 126
	}

	public class Rigidbody : Component {
		public RigidbodyConstraints constraints;
	}

	public class Collider : Component {
	}

	public class BoxCollider : Collider {
		public bool isTrigger;
	}

	public class Material : Object {
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public void SetTextureOffset (string name, Vector2 offset) {
			offsets[name] = offset;
		}

		public Vector2 GetTextureOffset (string name) {
			Vector2 offset;
			return offsets.TryGetValue(name, out offset) ? offset : Vector2.zero;
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material[] materials = new Material[0];
	}

	public class Camera : Behaviour {
		/// <summary>The camera the host renders with, as the host set it.</summary>
		public static Camera current;
	}

	public class Terrain : Behaviour {
		public static Terrain activeTerrain;
		/// <summary>Heights on a grid of one unit, indexed by x and z from the terrain's position.</summary>
		public float[,] heights = new float[1, 1];

		public float SampleHeight (Vector3 worldPosition) {
			int x = Math.Clamp((int)Math.Round(worldPosition.x - transform.position.x), 0, heights.GetLength(0) - 1);
			int z = Math.Clamp((int)Math.Round(worldPosition.z - transform.position.z), 0, heights.GetLength(1) - 1);
			return heights[x, z];
		}
	}

	public class CanvasGroup : Behaviour {
		public float alpha = 1;
	}

	public class SerializeField : Attribute {
	}

	public class HideInInspector : Attribute {
	}
}
