// Stand-in for the Unity engine: cameras, physics, renderers, sound and the GUI components.
// Nothing is drawn or heard; the host reads these holders to show what the screen would.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public float nearClipPlane = 0.3f;
		public bool orthographic;
		public float orthographicSize = 5;
		public float depth;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public float aspect => (float)Screen.width / Screen.height;

		public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");

		/// <summary>
		/// Here the ray starts at the camera's position with a direction that is not normalized,
		/// and orthographic is ignored; Unity starts it on the near clip plane with a unit
		/// direction.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 p)
		{
			float tan = Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			float sx = p.x / Screen.width * 2 - 1, sy = p.y / Screen.height * 2 - 1;
			return new Ray(transform.position, transform.forward + transform.right * (sx * tan * aspect) + transform.up * (sy * tan));
		}

		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			float tan = Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			Vector3 d = w - transform.position;
			float z = Vector3.Dot(d, transform.forward);
			float sx = Vector3.Dot(d, transform.right) / (z * tan * aspect), sy = Vector3.Dot(d, transform.up) / (z * tan);
			return new Vector3((sx + 1) / 2 * Screen.width, (sy + 1) / 2 * Screen.height, z);
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		/// <summary>
		/// Always the collider's transform here; Unity gives the attached Rigidbody's transform
		/// when there is one.
		/// </summary>
		public Transform transform => collider.transform;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	/// <summary>An axis-aligned box about the object's position.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal bool Intersect(Ray ray, out float distance)
		{
			Vector3 s = transform.lossyScale;
			Vector3 c = transform.position + Vector3.Scale(s, center);
			Vector3 h = Vector3.Scale(s, size) / 2;
			float tMin = float.NegativeInfinity, tMax = float.PositiveInfinity;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { c.x - Math.Abs(h.x), c.y - Math.Abs(h.y), c.z - Math.Abs(h.z) }, hi = { c.x + Math.Abs(h.x), c.y + Math.Abs(h.y), c.z + Math.Abs(h.z) };
			distance = 0;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-8f) { if (o[i] < lo[i] || o[i] > hi[i]) return false; continue; }
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				tMin = Math.Max(tMin, Math.Min(t1, t2));
				tMax = Math.Min(tMax, Math.Max(t1, t2));
			}
			distance = tMin;
			return tMax >= tMin && tMin >= 0;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		/// <summary>The nearest box that the ray enters within maxDistance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = default;
			float best = maxDistance;
			bool found = false;
			// Only box colliders are tested here; Unity casts against every collider.
			foreach (var box in Object.FindObjectsOfType<BoxCollider>())
				if (box.enabled && box.Intersect(ray, out float d) && d <= best)
				{
					best = d; found = true;
					hit = new RaycastHit { collider = box };
				}
			return found;
		}

		/// <summary>Moves each body that isn't kinematic along its velocity under gravity.</summary>
		internal static void Step(float dt)
		{
			foreach (var body in Object.FindObjectsOfType<Rigidbody>())
			{
				if (body.isKinematic) continue;
				body.transform.position = body.transform.position + body.velocity * dt + gravity * (0.5f * dt * dt);
				body.velocity = body.velocity + gravity * dt;
			}
		}
	}

	public class Material : Object
	{
		public Vector2 mainTextureScale = new Vector2(1, 1);
		public Material() { }
		public Material(string name) { this.name = name; }
	}

	public class Texture : Object { }
	public class Texture2D : Texture
	{
		public Texture2D() { }
		public Texture2D(string name) { this.name = name; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}
	public class MeshRenderer : Renderer { }

	public class AudioClip : Object
	{
		public AudioClip() { }
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		/// <summary>Host: the clips played, for the host to show.</summary>
		public static readonly List<string> played = new List<string>();
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop here; in Unity it turns false when the clip ends.
		/// </summary>
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip c) => played.Add(c == null ? "(none)" : c.name);
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = Color.white;
		/// <summary>Where it stands on the screen, in pixels.</summary>
		public Rect pixelInset;
		/// <summary>
		/// Only pixelInset is tested here; Unity also places the texture by its transform.
		/// </summary>
		public bool HitTest(Vector3 screenPosition) => pixelInset.Contains(screenPosition);
	}

	public class TextMesh : Component
	{
		public string text = "";
	}
}
