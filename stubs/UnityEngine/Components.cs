// Stand-in for Unity's UnityEngine (the host engine, not rebuilt): the built-in components and assets the
// scripts use. No renderer, sound device or physics engine: sounds are recorded by clip name in
// Engine.sounds, gizmos in Engine.gizmos, and contacts come from the host through SendMessage.
using System;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class Material
	{
		public Color color;
		public void SetColor(string propertyName, Color color) { this.color = color; }
	}

	public class MeshFilter : Component { }

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	// Moves its transform; a ground plane at y = 0 stops it.
	public class CharacterController : Collider
	{
		public bool isGrounded { get; private set; }

		public void Move(Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			isGrounded = p.y <= 0;
			if (isGrounded) p.y = 0;
			transform.position = p;
		}
	}

	public class Camera : Behaviour
	{
		public float fov = 60;
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			if (!clip) return;
			isPlaying = true;
			Engine.sounds.Add(clip.name);
		}

		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip, float volumeScale = 1) { if (clip) Engine.sounds.Add(clip.name); }
	}

	public enum PlayMode { StopAll }
	public enum AnimationPlayMode { Mix }

	public class AnimationState
	{
		public float speed = 1, length = 1;
	}

	// One clip at a time; a clip plays for its length (1 s unless the host sets it), then isPlaying is false.
	public class Animation : Behaviour
	{
		System.Collections.Generic.Dictionary<string, AnimationState> estados = new System.Collections.Generic.Dictionary<string, AnimationState>();
		string atual;
		float inicio;

		public AnimationState this[string name]
		{
			get
			{
				AnimationState e;
				if (!estados.TryGetValue(name, out e)) estados[name] = e = new AnimationState();
				return e;
			}
		}

		public bool isPlaying { get { return atual != null && (Time.time - inicio) * this[atual].speed < this[atual].length; } }
		public bool IsPlaying(string name) { return atual == name && isPlaying; }

		public bool Play(string animation)
		{
			if (!IsPlaying(animation))
			{
				atual = animation;
				inicio = Time.time;
			}
			return true;
		}

		public bool Play(string animation, PlayMode mode) { return Play(animation); }
		public bool Play(string animation, AnimationPlayMode mode) { return Play(animation); }
		public bool Play(PlayMode mode) { return Play("default"); }
		public void CrossFade(string animation, float fadeLength = 0.3f) { Play(animation); }
		public void Stop() { atual = null; }
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = Color.white;
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; this.name = ""; }
	}

	public struct Gizmo
	{
		public string kind;
		public Vector3 from, to;
		public float radius;
		public Color color;
	}

	public static class Gizmos
	{
		public static Color color = Color.white;
		public static void DrawSphere(Vector3 center, float radius) { Engine.gizmos.Add(new Gizmo { kind = "Sphere", from = center, radius = radius, color = color }); }
		public static void DrawWireSphere(Vector3 center, float radius) { Engine.gizmos.Add(new Gizmo { kind = "WireSphere", from = center, radius = radius, color = color }); }
		public static void DrawLine(Vector3 from, Vector3 to) { Engine.gizmos.Add(new Gizmo { kind = "Line", from = from, to = to, color = color }); }
	}

	public static class Physics
	{
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore) { }
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
		public ContactPoint(Vector3 point, Vector3 normal) { this.point = point; this.normal = normal; }
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
		public Collision(GameObject gameObject, params ContactPoint[] contacts) { this.gameObject = gameObject; this.contacts = contacts; }
	}

	public class ControllerColliderHit
	{
		public GameObject gameObject;
		public Vector3 point, normal, moveDirection;
		public ControllerColliderHit(GameObject gameObject, Vector3 point, Vector3 normal, Vector3 moveDirection)
		{
			this.gameObject = gameObject; this.point = point; this.normal = normal; this.moveDirection = moveDirection;
		}
	}

	public enum Space { World }
}
