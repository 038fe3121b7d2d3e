// Stand-in for the game engine's rendering, sound, UI and navigation (UnityEngine): plain holders of the values the scripts set.
namespace UnityEngine
{
	public enum LightShadows { None, Hard, Soft }

	public enum FilterMode { Point, Bilinear }

	public class Texture : Object
	{
		public FilterMode filterMode = FilterMode.Bilinear;
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public sealed class Font : Object
	{
		public Material material;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public sealed class Light : Behaviour
	{
		public LightShadows shadows;
	}

	/// <summary>Plays from the moment its object becomes active.</summary>
	public sealed class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		internal override void Activated() => isPlaying = true;

		public void Stop(bool withChildren = true)
		{
			foreach (ParticleSystem p in withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this }) p.isPlaying = false;
		}
	}

	public sealed class AudioClip : Object { }

	/// <summary>Reports what it plays to the log.</summary>
	public sealed class AudioSource : Behaviour
	{
		/// <summary>
		/// Only writes "PlayOneShot " and the clip name to the log, which the tests count; Unity
		/// plays the sound and logs nothing.
		/// </summary>
		public void PlayOneShot(AudioClip clip) => Debug.Log("PlayOneShot " + clip.name);
	}

	public sealed class CanvasGroup : Component
	{
		public float alpha = 1;
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public sealed class Text : Graphic
	{
		public string text = "";
	}

	public sealed class Image : Graphic
	{
		float fill = 1;
		public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
	}

	public struct ColorBlock
	{
		public Color normalColor;
	}

	public sealed class Button : Behaviour
	{
		public ColorBlock colors = new ColorBlock { normalColor = Color.white };
	}
}

namespace UnityEngine.AI
{
	/// <summary>Moves its object in a straight line toward the destination and stops within stoppingDistance.</summary>
	public sealed class NavMeshAgent : Behaviour
	{
		Vector3 target;
		public float speed = 3.5f;
		public float stoppingDistance;
		public bool hasPath { get; private set; }
		public Vector3 velocity { get; private set; }

		public Vector3 destination { get => target; set => SetDestination(value); }

		/// <summary>
		/// Always returns true and takes the point as given, with no navigation mesh to check it
		/// against; Unity returns false when the destination can't be requested.
		/// </summary>
		public bool SetDestination(Vector3 target)
		{
			this.target = target;
			hasPath = true;
			return true;
		}

		internal void Move(float deltaTime)
		{
			velocity = Vector3.zero;
			if (!enabled || !hasPath) return;
			Vector3 to = target - transform.position;
			if (to.magnitude > stoppingDistance)
			{
				velocity = to.normalized * speed;
				transform.position += to.normalized * System.Math.Min(speed * deltaTime, to.magnitude);
			}
			if ((target - transform.position).magnitude <= stoppingDistance) { hasPath = false; velocity = Vector3.zero; }
		}
	}
}
