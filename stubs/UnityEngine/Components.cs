// Stand-in for the Unity 4 engine's built-in components (see Objects.cs): state only, no physics
// simulation, no audio output, no drawing. Art is a blank placeholder: clips and materials are a name.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}

	/// <summary>Move moves the object unless the controller is disabled; it stands on ground unless
	/// the host says otherwise.</summary>
	public class CharacterController : Collider
	{
		/// <summary>
		/// Here isGrounded can be set and is true by default; in Unity it is read-only and set by
		/// Move's collisions.
		/// </summary>
		public bool isGrounded { get; set; } = true;

		public void Move(Vector3 motion)
		{
			// Here Move only shifts the position, with no collision or sliding as in Unity.
			if (enabled)
				transform.position += motion;
		}

		public override string Describe() { return "CharacterController " + (enabled ? "" : "off ") + (isGrounded ? "grounded" : "in the air"); }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { bools[name] = value; }

		public bool GetBool(string name) { return bools.ContainsKey(name) && bools[name]; }

		public override string Describe() { return "Animator " + (enabled ? "" : "off ") + string.Join(" ", bools.Select(b => b.Key + "=" + b.Value)); }
	}

	public class Animation : Behaviour { }

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// Here isPlaying stays true until Stop, even after a non-looping clip would have ended,
		/// unlike Unity.
		/// </summary>
		public void Play() { isPlaying = clip != null; }

		public void Stop() { isPlaying = false; }

		public override string Describe()
		{
			return "AudioSource " + (clip == null ? "no clip" : clip.name) + (isPlaying ? " playing" : " stopped") + (loop ? " loop" : "") + " volume " + volume.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public Material(string name) { this.name = name; }

		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }

		public Vector2 GetTextureOffset(string propertyName) { return offsets.ContainsKey(propertyName) ? offsets[propertyName] : Vector2.zero; }

		public override string ToString() { return name + string.Concat(offsets.Select(o => " " + o.Key + o.Value)); }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
		public Material[] materials { get { return new[] { material }; } }

		public override string Describe() { return "Renderer " + (enabled ? "shown" : "hidden") + (material == null ? "" : " " + material); }
	}

	/// <summary>Its velocity moves it each frame.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Collision
	{
		public readonly GameObject gameObject;
		public Collision(GameObject other) { gameObject = other; }
		public Transform transform { get { return gameObject.transform; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		public static void IgnoreCollision(Collider collider1, Collider collider2) { Engine.ignored.Add(Tuple.Create(collider1, collider2)); }
	}

	public enum KeyCode { None, A, D, S, W, UpArrow, DownArrow, RightArrow, LeftArrow }
}
