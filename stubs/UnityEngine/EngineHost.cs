// Stand-in for Unity's engine: EngineHost, the driver the console start and the tests use in place of
// Unity's player (not a Unity API).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class EngineHost
	{
		/// <summary>Set by Application.Quit.</summary>
		public static bool QuitRequested { get; internal set; }

		/// <summary>Texts drawn by GUI.Box/Button/Label in the last OnGUI pass.</summary>
		public static List<string> GuiTexts
		{
			get { return GUI.s_LastTexts; }
		}

		/// <summary>Destroys everything (DontDestroyOnLoad too); resets clock, timeScale, Random, input, GUI, Resources cache.</summary>
		public static void Reset()
		{
			World.Clear();
			Time.Reset();
			Random.Reset();
			Input.Reset();
			GUI.Reset();
			Resources.ClearCache();
			QuitRequested = false;
		}

		/// <summary>Reset, then build the first scene now (Awake runs; Start on the first frame).</summary>
		public static void Start(string firstScene)
		{
			Reset();
			World.LoadScene(firstScene, false);
		}

		/// <summary>
		/// One 1/30 s frame: clock; pending Start; Update; coroutines; LateUpdate; OnGUI; end-of-frame
		/// destroys; pending level loads.
		/// </summary>
		public static void RunFrame()
		{
			World.Frame();
		}

		public static void RunSeconds(float seconds)
		{
			int frames = (int)Math.Round(seconds * 30f);
			for (int i = 0; i < frames; i++)
				World.Frame();
		}

		/// <summary>Input.GetKeyUp(key) answers true during the next frame.</summary>
		public static void PressKey(KeyCode key)
		{
			Input.s_Next.Add(key);
		}

		/// <summary>In the next OnGUI pass, GUI.Button with this text returns true (once).</summary>
		public static void ClickGuiButton(string text)
		{
			GUI.s_PendingClick = text;
		}
	}
}
