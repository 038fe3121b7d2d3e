// Stand-in for the game engine's services (UnityEngine): time, saved settings, application, scenes, quality, input, GUI, resources and the log.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum KeyCode { Escape }

	public enum SystemLanguage { Arabic, Chinese, English, French, German, Italian, Japanese, Portuguese, Russian, Spanish, Turkish }

	public static class Time
	{
		/// <summary>Scaled seconds since the world was reset.</summary>
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
	}

	/// <summary>Saved settings, kept in memory.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int v) ? v : defaultValue;
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void DeleteAll() => ints.Clear();
	}

	public static class Application
	{
		public static int targetFrameRate = -1;
		public static void Quit() => Host.QuitRequested = true;
		public static void OpenURL(string url) => Host.OpenedURL = url;
		public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
		public static void LoadLevel(int index) => LoadLevel(index.ToString());
		public static void LoadLevelAsync(string name) => LoadLevel(name);
		public static void LoadLevelAsync(int index) => LoadLevel(index);
	}

	public static class QualitySettings
	{
		internal static int level;
		public static int GetQualityLevel() => level;
		/// <summary>Six levels, 0 to 5.</summary>
		public static void SetQualityLevel(int index) => level = Math.Clamp(index, 0, 5);
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	/// <summary>What the host pressed for this frame; no mouse moves on this host.</summary>
	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Host.keys.Contains(key);
		public static bool GetMouseButtonDown(int button) => Host.buttons.Contains(button);
		public static float GetAxis(string axisName) => 0;
	}

	public sealed class GUIStyleState
	{
		public Color textColor;
	}

	public sealed class GUIStyle
	{
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI
	{
		public static void Label(Rect position, string text, GUIStyle style) => Host.Labels.Add(text);
	}

	public sealed class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	/// <summary>Loads what the game ships under a Resources folder, copied beside the program.</summary>
	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			if (typeof(T) != typeof(TextAsset) || !File.Exists(file)) return null;
			return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) } as T;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Host.Logs.Add(message?.ToString());
			if (Host.Echo) Console.WriteLine(message);
		}

		public static void LogError(object message) => Log("Error: " + message);
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	/// <summary>A scene asked for is loaded at the end of the frame: the current scene's objects are destroyed.</summary>
	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			Host.RequestedScene = Host.sceneToLoad = sceneName;
		}

		public static Scene GetActiveScene() => new Scene { name = Host.activeScene };
	}
}
