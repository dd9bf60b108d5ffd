// Stand-in for the Unity engine: the components the scripts use, with the members they call.
// Nothing is drawn or heard: renderers keep their values and AudioSource logs what it plays.
using System.Linq;

namespace UnityEngine
{
	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class MeshRenderer : Component
	{
		public Material material = new Material();
	}

	public class Collider : Component { }

	public class BoxCollider2D : Component
	{
		public Vector2 offset;
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		bool playing;
		public void Play() { playing = true; Debug.Log("AudioSource: play " + (clip ? clip.name : "nothing")); }
		public void Stop() { if (playing) Debug.Log("AudioSource: stop"); playing = false; }
	}

	public class Camera : Component
	{
		public float orthographicSize = 5f;

		public static Camera main
		{
			get { return Engine.AllInScene().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		float PixelsPerUnit { get { return Screen.height / (2f * orthographicSize); } }

		public Ray ScreenPointToRay(Vector3 pos)
		{
			Vector3 c = transform.position;
			return new Ray(new Vector3((pos.x - Screen.width / 2f) / PixelsPerUnit + c.x, (pos.y - Screen.height / 2f) / PixelsPerUnit + c.y, c.z));
		}

		/// <summary>Host: where a point of the world falls on the screen.</summary>
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) * PixelsPerUnit + Screen.width / 2f, (p.y - c.y) * PixelsPerUnit + Screen.height / 2f, 0f);
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Component
	{
		public Sprite sprite;
		public float fillAmount = 1f;
	}

	public class Text : Component
	{
		public string text = "";
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public int clickCount;
	}

	public interface IPointerClickHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}
}
