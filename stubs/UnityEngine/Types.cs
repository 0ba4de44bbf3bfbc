// Stand-in for the rest of the UnityEngine API that src/ calls: not Unity's code, only the members used.
// Screen, the audio, Renderer, Material, Font and Camera are plain holders (no display, no sound).
using System;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y;
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r; this.g = g; this.b = b; this.a = a;
		}

		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f, 1); } }
	}

	public static class Time
	{
		public static float time { get; internal set; }	// grows by 0.1 a frame (Engine)
	}

	public static class Screen
	{
		public static int sleepTimeout;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
		}
	}

	public enum KeyCode { Escape, Home }

	public static class Input
	{
		internal static int phase;	// 1: the frame the mouse button goes down, 2: the frame it goes up
		internal static Collider hit;	// what the mouse points at

		public static Vector3 mousePosition;

		public static bool GetKeyUp(KeyCode key) { return false; }
		public static bool GetMouseButton(int button) { return phase == 1; }
		public static bool GetMouseButtonDown(int button) { return phase == 1; }
		public static bool GetMouseButtonUp(int button) { return phase == 2; }
	}

	public struct Ray
	{
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		// hits the collider that the mouse points at
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit { collider = Input.hit };
			return Input.hit && Input.hit.gameObject.activeInHierarchy;
		}
	}

	public class Collider : Component
	{
	}

	public class Camera : Behaviour
	{
		// the first camera in the scene
		public static Camera main
		{
			get { return Engine.Scene.Select(go => go.GetComponentInChildren<Camera>()).FirstOrDefault(c => c != null); }
		}

		public Ray ScreenPointToRay(Vector3 position) { return new Ray(); }
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		Material _material;

		public Material material { get { return _material ?? (_material = new Material()); } }
	}

	public class Font : Object
	{
		public Material material;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Font font;
		public Color color = Color.white;
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public enum AudioRolloffMode { Linear }

	public class AudioSource : Behaviour
	{
		public AudioRolloffMode rolloffMode;
		public AudioClip clip;
		public bool loop;
		public float volume = 1;

		public void Play() { }
		public void Stop() { }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public enum SystemLanguage { Chinese, ChineseTraditional, English }

	public static class Application
	{
		public static SystemLanguage systemLanguage
		{
			get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "zh" ? SystemLanguage.Chinese : SystemLanguage.English; }
		}

		// no browser here: the address is printed
		public static void OpenURL(string url)
		{
			Console.WriteLine("(opens " + url + ")");
		}

		public static void Quit()
		{
			Engine.Quitting = true;
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			return Prefabs.Load(path);
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			return Prefabs.LoadAll(path).OfType<T>().ToArray();
		}
	}
}

namespace UnityEngine.SceneManagement
{
}
