// Stand-in for the Unity engine (UnityEngine): the components, maths and physics that the game's
// scripts use, as plain data with the small behaviour they call. Nothing is drawn or heard: a sound
// or an animation is remembered by name.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public float magnitude { get { return (float)Math.Sqrt(Dot(this, this)); } }
		public Vector3 normalized { get { return this * (1 / magnitude); } }

		public static float Dot (Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross (Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }

		public override string ToString () { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		/// <summary>Degrees; z is turned first, then x, then y, as in Unity.</summary>
		public static Quaternion Euler (float x, float y, float z) { return Axis(new Vector3(0, 1, 0), y) * Axis(new Vector3(1, 0, 0), x) * Axis(new Vector3(0, 0, 1), z); }

		static Quaternion Axis (Vector3 axis, float degrees)
		{
			double half = degrees * Math.PI / 360;
			var v = axis * (float)Math.Sin(half);
			return new Quaternion(v.x, v.y, v.z, (float)Math.Cos(half));
		}

		public static Quaternion Inverse (Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		/// <summary>The rotation that turns the z axis to forward and the y axis towards up.</summary>
		public static Quaternion LookRotation (Vector3 forward, Vector3 upwards)
		{
			var f = forward.normalized;
			var r = Vector3.Cross(upwards, f).normalized;
			var u = Vector3.Cross(f, r);
			float trace = r.x + u.y + f.z;
			if (trace > 0) {
				float s = (float)Math.Sqrt(trace + 1) * 2;
				return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
			}
			if (r.x > u.y && r.x > f.z) {
				float s = (float)Math.Sqrt(1 + r.x - u.y - f.z) * 2;
				return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z) {
				float s = (float)Math.Sqrt(1 + u.y - r.x - f.z) * 2;
				return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			float t = (float)Math.Sqrt(1 + f.z - r.x - u.y) * 2;
			return new Quaternion((f.x + r.z) / t, (f.y + u.z) / t, t / 4, (r.y - u.x) / t);
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			var u = new Vector3(q.x, q.y, q.z);
			var t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}

	public class Transform : Component
	{
		/// <summary>
		/// A plain world position: moving a parent leaves its children where they are here, while
		/// in Unity children move with their parent.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }
		public Vector3 up { get { return rotation * new Vector3(0, 1, 0); } }

		public void Translate (float x, float y, float z) { position += rotation * new Vector3(x, y, z); }
		public Vector3 TransformDirection (Vector3 direction) { return rotation * direction; }
		public Transform FindChild (string name) { return children.FirstOrDefault(c => c.gameObject.name == name); }
	}

	public class AudioClip : Object
	{
		public float length;
		public AudioClip (string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute, loop;
		public float volume = 1;
		/// <summary>The clip it last played.</summary>
		public AudioClip played;

		public void Play () { played = clip; }
		/// <summary>
		/// The delay is ignored, so the clip counts as played at once; Unity starts it only after
		/// the delay.
		/// </summary>
		public void PlayDelayed (float delay) { played = clip; }
		public void PlayOneShot (AudioClip clip, float volumeScale = 1) { played = clip; }
	}

	public class AnimationClip : Object
	{
		public float length;
		public AnimationClip (string name, float length) { this.name = name; this.length = length; }
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		/// <summary>The default clip.</summary>
		public AnimationClip clip;
		/// <summary>The name of the clip playing.</summary>
		public string playing;
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name] {
			get {
				if (!states.ContainsKey(name)) states[name] = new AnimationState();
				return states[name];
			}
		}

		/// <summary>
		/// Any name is taken and true returned; Unity returns false when the Animation has no clip
		/// of that name.
		/// </summary>
		public bool Play (string animation) { playing = animation; return true; }
		public void CrossFade (string animation) { playing = animation; }
	}

	public struct AnimatorStateInfo
	{
		internal string state;
		public bool IsName (string name) { return name == state; }
	}

	public class Animator : Behaviour
	{
		/// <summary>The controller: the state that each trigger moves it to.</summary>
		public Dictionary<string, string> controller = new Dictionary<string, string>();
		public string state;

		/// <summary>
		/// The state changes at once; in Unity a trigger moves the state only when the animator
		/// next updates, through its transitions.
		/// </summary>
		public void SetTrigger (string name)
		{
			if (controller.ContainsKey(name)) state = controller[name];
		}

		/// <summary>
		/// The layer index is ignored; there is a single state.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) { return new AnimatorStateInfo { state = state }; }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		/// <summary>The camera drawing, while OnWillRenderObject runs.</summary>
		public static Camera current;
	}

	public class Light : Behaviour { }

	public class MeshRenderer : Behaviour { }

	public class ParticleSystem : Component { }

	public class ParticleSystemRenderer : Component
	{
		public Mesh mesh;
	}

	public class Mesh : Object
	{
		Vector3[] points = new Vector3[0];
		public Vector3[] vertices {
			get { return (Vector3[])points.Clone(); }
			set { points = (Vector3[])value.Clone(); }
		}
	}

	public class Sprite : Object { }

	public enum ForceMode { Impulse }

	/// <summary>Moves its object by its velocity each frame; no gravity, a mass of 1.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public void AddForce (Vector3 force, ForceMode mode) { velocity += force; }
	}

	/// <summary>A sphere of a radius around its object.</summary>
	public class Collider : Component
	{
		public float radius = 0.5f;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		/// <summary>The nearest collider of an active object that the ray meets.</summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			var d = direction.normalized;
			foreach (var c in Host.Objects.Select(o => o.GetComponent<Collider>()).Where(c => c)) {
				var to = c.transform.position - origin;
				float along = Vector3.Dot(to, d), miss = (to - d * along).magnitude;
				if (along >= 0 && miss <= c.radius && along < nearest) {
					nearest = along;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class TextMesh : Component
	{
		public string text;
	}
}
