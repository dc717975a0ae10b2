// Stand-in for the Unity engine's services (UnityEngine): time, random, resources (blank placeholder assets), audio,
// textures (a blank screen; JPEG through StbImageWriteSharp, decoding through StbImageSharp), screen, application,
// player prefs (in memory), scene loading, and the native Android activity (each call recorded and printed).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float time;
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
		/// <summary>Missing art is a blank placeholder named after the path's last part.</summary>
		public static Object Load(string path)
		{
			Object asset;
			if (path.StartsWith("Sound/"))
				asset = new AudioClip();
			else if (path.StartsWith("Textures/"))
				asset = new Texture2D(1, 1);
			else
				asset = new GameObject("", false);
			asset.name = path.Substring(path.LastIndexOf('/') + 1);
			return asset;
		}

		public static T Load<T>(string path) where T : Object, new()
		{
			// Never null here, unlike Unity, which returns null when nothing is found at the path.
			T asset = new T();
			asset.name = path.Substring(path.LastIndexOf('/') + 1);
			return asset;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		float level = 1;
		public AudioClip clip;
		public bool isPlaying;

		/// <summary>Clamped to 0..1, as in Unity.</summary>
		public float volume
		{
			get { return level; }
			set { level = Math.Max(0, Math.Min(1, value)); }
		}

		public void Play()
		{
			isPlaying = clip != null;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public enum TextureFormat
	{
		RGB24
	}

	public class Texture2D : Texture
	{
		byte[] pixels;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGB24, false) { }

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			pixels = new byte[width * height * 3];
		}

		/// <summary>Reads the screen into the texture; the stand-in's screen is blank, so the pixels read are black.</summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
			for (int y = destY; y < Math.Min(height, destY + (int)source.height); y++)
				Array.Clear(pixels, (y * width + destX) * 3, Math.Max(0, Math.Min(width - destX, (int)source.width)) * 3);
		}

		/// <summary>
		/// Does nothing here; in Unity it uploads the changed pixels to the GPU.
		/// </summary>
		public void Apply()
		{
		}

		public byte[] EncodeToJPG()
		{
			MemoryStream stream = new MemoryStream();
			new StbImageWriteSharp.ImageWriter().WriteJpg(pixels, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlue, stream, 75);
			return stream.ToArray();
		}

		public bool LoadImage(byte[] data)
		{
			try
			{
				StbImageSharp.ImageResult image = StbImageSharp.ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlue);
				width = image.Width;
				height = image.Height;
				pixels = image.Data;
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public static class Application
	{
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static string dataPath { get { return Directory.GetCurrentDirectory(); } }

		/// <summary>The player's writable data folder (the device's app files folder), made when first asked.</summary>
		public static string persistentDataPath { get { return Directory.CreateDirectory(Path.Combine(dataPath, "persistent")).FullName; } }

		public static void Quit()
		{
			Engine.quit = true;
		}
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		public float progress;
		public bool allowSceneActivation = true;
		public bool isDone;
	}

	public class AndroidJavaObject : IDisposable
	{
		/// <summary>Every call made to the native activity, as "method(arg1, arg2)".</summary>
		public static readonly List<string> calls = new List<string>();

		/// <summary>No native reference is held here to release.</summary>
		public void Dispose()
		{
		}

		public void Call(string methodName, params object[] args)
		{
			string call = methodName + "(" + string.Join(", ", args) + ")";
			calls.Add(call);
			Console.WriteLine("activity: " + call);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		static readonly AndroidJavaObject currentActivity = new AndroidJavaObject();

		public AndroidJavaClass(string className)
		{
		}

		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
		{
			// The field name is ignored and every lookup gives the one shared recording object,
			// where Unity reads the named Java static field.
			return (T)currentActivity;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
		{
			return Engine.LoadScene(sceneBuildIndex);
		}

		public static void LoadScene(int sceneBuildIndex)
		{
			Engine.LoadScene(sceneBuildIndex).progress = 0.9f;
		}
	}
}
