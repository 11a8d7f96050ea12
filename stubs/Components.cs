// Stand-in for Unity's built-in components and physics queries: Collider, Collision, Rigidbody, Renderer, Material,
// Texture, Animation, AudioSource, RaycastHit, Physics.SphereCast and LayerMask. Unity is not in the project and no
// registry serves it: no renderer and no physics solver; animations and sounds are logged, not played.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class Collision
	{
		public Collision(Transform transform) { this.transform = transform; }

		public Transform transform { get; private set; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
	}

	public class Texture : Object { }

	public class Material
	{
		public readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = { new Material() };
	}

	public class Animation : Component
	{
		public string playing;

		public void Play() { Play("default"); }

		public void Play(string clip)
		{
			playing = clip;
			Engine.Log("animation " + name + ": " + clip);
		}

		public void Stop() { playing = null; }
	}

	public class AudioSource : Component
	{
		public float volume = 1;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
			Engine.Log("audio " + name + ": play");
		}

		public void Stop()
		{
			isPlaying = false;
			Engine.Log("audio " + name + ": stop");
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		// True where an active object with a collider, on a layer in the mask and not overlapping the start, lies
		// within the radius of the cast segment.
		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Vector3 dir = direction.normalized;
			foreach (GameObject go in Engine.Objects())
			{
				if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
				Collider c = null;
				foreach (Component comp in go.components)
					if (comp is Collider) c = (Collider)comp;
				if ((object)c == null || !c.enabled) continue;
				Vector3 to = go.transform.position - origin;
				if (to.magnitude <= radius) continue;
				float along = System.Math.Max(0, System.Math.Min(maxDistance, Vector3.Dot(to, dir)));
				if ((to - dir * along).magnitude > radius) continue;
				hitInfo.transform = go.transform;
				return true;
			}
			return false;
		}
	}

	public static class LayerMask
	{
		static readonly List<string> layers = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };

		// Unity's built-in layer numbers; other names get user layers from 8 on.
		public static int NameToLayer(string layerName)
		{
			if (!layers.Contains(layerName)) layers.Add(layerName);
			return layers.IndexOf(layerName);
		}
	}
}
