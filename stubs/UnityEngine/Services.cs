// Stand-in for the Unity engine: saves, scenes, resources, physics and the application.
// There is no renderer: art and sound are blank placeholders that carry a name.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		static string dataPath = "./save";
		/// <summary>Where PlayerPrefs keeps its file; the host may point it elsewhere.</summary>
		public static string persistentDataPath { get { return dataPath; } set { dataPath = value; } }
		public static void CaptureScreenshot(string filename, int superSize)
		{
			Debug.Log("CaptureScreenshot: " + filename + " size " + superSize);
		}
	}

	/// <summary>Values live in memory; Save writes them to one file, read back on first use.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;
		static string loadedFrom;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }

		static Dictionary<string, int> Values
		{
			get
			{
				if (loadedFrom != Application.persistentDataPath)
				{
					loadedFrom = Application.persistentDataPath;
					values = new Dictionary<string, int>();
					if (File.Exists(FilePath))
						foreach (string line in File.ReadAllLines(FilePath))
						{
							int eq = line.LastIndexOf('=');
							if (eq > 0) values[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1));
						}
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void DeleteAll() { Values.Clear(); }
		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath, Values.OrderBy(p => p.Key).Select(p => p.Key + "=" + p.Value));
		}
	}

	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class Material : Object
	{
		public Color color = Color.white;
	}

	public static class RenderSettings
	{
		public static Material skybox { get; set; }
	}

	public static class Resources
	{
		/// <summary>Art is missing: a blank placeholder named after the last part of the path.</summary>
		public static T Load<T>(string path) where T : Object, new()
		{
			return new T { name = path.Substring(path.LastIndexOf('/') + 1) };
		}
	}

	public class AsyncOperation
	{
		readonly string scene;
		internal AsyncOperation(string scene) { this.scene = scene; }
		public float progress { get; private set; }
		public bool allowSceneActivation { get; set; } = true;

		/// <summary>Progress rises over a few frames and stops at 0.9 until activation is allowed.</summary>
		internal void Advance()
		{
			if (progress < 0.9f) progress = System.Math.Min(0.9f, progress + 0.3f);
			else if (allowSceneActivation)
			{
				Engine.loads.Remove(this);
				Engine.pendingScene = scene;
			}
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Ray(Vector3 origin) { this.origin = origin; }
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		/// <summary>Every active object with a Collider whose box (position +- half its scale) holds the ray's point.</summary>
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance)
		{
			return Engine.AllInScene()
				.Where(g => g.activeInHierarchy && g.GetComponent<Collider>() != null)
				.Where(g =>
				{
					Vector3 p = g.transform.position, s = g.transform.localScale;
					return System.Math.Abs(ray.origin.x - p.x) <= s.x / 2 && System.Math.Abs(ray.origin.y - p.y) <= s.y / 2;
				})
				.Select(g => new RaycastHit { collider = g.GetComponent<Collider>() }).ToArray();
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		static bool Known(string name)
		{
			if (Engine.HasScene(name)) return true;
			Debug.Log("Scene '" + name + "' couldn't be loaded: it is not in the build.");
			return false;
		}

		/// <summary>The scene opens at the end of the frame; an unknown name changes nothing.</summary>
		public static void LoadScene(string sceneName) { if (Known(sceneName)) Engine.pendingScene = sceneName; }

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			if (!Known(sceneName)) return null;
			var op = new AsyncOperation(sceneName);
			Engine.loads.Add(op);
			return op;
		}
	}
}
