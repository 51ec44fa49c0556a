// Stand-in for the Unity engine (not the engine itself): cameras, colliders and what the scripts
// show or play. Nothing is drawn or heard; the values are kept for the scripts to read back.
namespace UnityEngine
{
	/// <summary>An orthographic camera looking along its forward.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		Vector3 Offset(float dx, float dy)
		{
			return transform.rotation * new Vector3(dx * orthographicSize * Screen.width / Screen.height, dy * orthographicSize, 0);
		}

		public Ray ScreenPointToRay(Vector3 screenPoint)
		{
			Vector3 origin = transform.position + Offset(2 * screenPoint.x / Screen.width - 1, 2 * screenPoint.y / Screen.height - 1);
			return new Ray(origin, transform.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 point)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (point - transform.position);
			float halfHeight = orthographicSize, halfWidth = orthographicSize * Screen.width / Screen.height;
			return new Vector3((local.x / halfWidth + 1) * Screen.width / 2, (local.y / halfHeight + 1) * Screen.height / 2, local.z);
		}
	}

	/// <summary>An axis-aligned box of the given size around center, both scaled with the object.</summary>
	public class BoxCollider : Component
	{
		public bool enabled = true;
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		internal Vector3 Min { get { return transform.TransformPoint(center) - HalfSize; } }
		internal Vector3 Max { get { return transform.TransformPoint(center) + HalfSize; } }

		Vector3 HalfSize
		{
			get
			{
				Vector3 s = Vector3.Scale(transform.lossyScale, size) / 2;
				return new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z));
			}
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Texture2D : Object
	{
		public Texture2D(string name) { this.name = name; }
	}

	public class Material : Object
	{
		public Texture2D mainTexture;
		public Vector2 mainTextureScale = new Vector2(1, 1);
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class MeshRenderer : Renderer { }

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool isPlaying;
		public void Play() { isPlaying = true; }
	}

	public class Animation : Behaviour
	{
		/// <summary>The clip asked for last: "" for the default clip.</summary>
		public string played;
		public void Play() { Play(""); }
		public void Play(string animationName) { played = animationName; }
	}
}
