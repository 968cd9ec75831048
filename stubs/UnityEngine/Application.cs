// Stand-in for Unity's engine: Application (levels, data path, platform, language, URL, quit), Screen,
// SleepTimeout, Resources and TextAsset.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		WindowsEditor = 7,
		Android = 11,
	}

	public enum SystemLanguage
	{
		English = 10,
		Korean = 23,
	}

	public static class Application
	{
		public static int targetFrameRate = -1;

		public static RuntimePlatform platform
		{
			// This is always Android here, whatever the machine; Unity reports the running
			// platform.
			get { return RuntimePlatform.Android; }
		}

		/// <summary>Korean when the LANG setting starts with "ko", else English.</summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				string lang = Environment.GetEnvironmentVariable("LANG");
				return lang != null && lang.StartsWith("ko") ? SystemLanguage.Korean : SystemLanguage.English;
			}
		}

		/// <summary>The GAME_DATA_PATH setting, else a GameData folder under the user's local data folder.</summary>
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
				if (string.IsNullOrEmpty(path))
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GameData");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		/// <summary>Happens at the end of the current frame.</summary>
		public static void LoadLevel(string name)
		{
			World.PendingLevels.Add(new KeyValuePair<string, bool>(name, false));
		}

		public static void LoadLevelAdditive(string name)
		{
			World.PendingLevels.Add(new KeyValuePair<string, bool>(name, true));
		}

		public static void OpenURL(string url)
		{
			// The URL is only printed to the console; Unity opens it in the browser.
			Console.WriteLine("OpenURL: " + url);
		}

		public static void Quit()
		{
			EngineHost.QuitRequested = true;
		}
	}

	public static class Screen
	{
		public static int sleepTimeout = SleepTimeout.SystemSetting;

		public static int width
		{
			// The size is fixed at 1280 by 720 here; Unity reports the real screen size.
			get { return 1280; }
		}

		public static int height
		{
			get { return 720; }
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public class TextAsset : Object
	{
		private string _Text;

		internal TextAsset(string text)
		{
			_Text = text;
		}

		public string text
		{
			get { return _Text; }
		}
	}

	/// <summary>Reads Resources/<path>.xml (TextAsset), .prefab (template GameObject), .wav (AudioClip), .png (Texture2D).</summary>
	public static class Resources
	{
		private static Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();
		private static readonly string[] EXTENSIONS = { ".xml", ".prefab", ".wav", ".png" };

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static T Load<T>(string path) where T : Object
		{
			return (T)Load(path, typeof(T));
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			foreach (string ext in EXTENSIONS)
			{
				Object asset = LoadFile(path, ext);
				if (asset != null && systemTypeInstance.IsInstanceOfType(asset))
					return asset;
			}
			return null;
		}

		private static Object LoadFile(string path, string ext)
		{
			string key = path + ext;
			Object asset;
			if (s_Cache.TryGetValue(key, out asset))
				return asset;
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", key);
			if (!File.Exists(file))
				return null;
			// A .wav or .png gets a new AudioClip or a 0 by 0 Texture2D without the file being
			// read, where Unity loads the asset's data.
			if (ext == ".xml")
				asset = new TextAsset(File.ReadAllText(file));
			else if (ext == ".prefab")
				asset = Placeholder.Load(file)[0];
			else if (ext == ".wav")
				asset = new AudioClip();
			else
				asset = new Texture2D(0, 0);
			asset.name = Path.GetFileName(path);
			s_Cache[key] = asset;
			return asset;
		}

		internal static void ClearCache()
		{
			s_Cache.Clear();
		}
	}
}
