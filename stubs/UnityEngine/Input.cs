// Stand-in for Unity's engine: Input (keys handed in by EngineHost.PressKey; no touches), KeyCode, Touch,
// TouchPhase, and the immediate-mode GUI (texts recorded, one button click handed in by EngineHost).
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		Escape = 27,
	}

	public enum TouchPhase
	{
		Moved,
	}

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static HashSet<KeyCode> s_Next = new HashSet<KeyCode>();
		private static HashSet<KeyCode> s_Current = new HashSet<KeyCode>();

		public static Touch[] touches
		{
			get { return new Touch[0]; }
		}

		public static int touchCount
		{
			get { return 0; }
		}

		/// <summary>True during the one frame after EngineHost.PressKey.</summary>
		public static bool GetKeyUp(KeyCode key)
		{
			return s_Current.Contains(key);
		}

		internal static void BeginFrame()
		{
			s_Current = s_Next;
			s_Next = new HashSet<KeyCode>();
		}

		internal static void Reset()
		{
			s_Current = new HashSet<KeyCode>();
			s_Next = new HashSet<KeyCode>();
		}
	}

	public static class GUI
	{
		internal static List<string> s_Texts = new List<string>();
		internal static List<string> s_LastTexts = new List<string>();
		internal static string s_PendingClick;

		public static void BeginGroup(Rect position)
		{
		}

		public static void EndGroup()
		{
		}

		public static void Box(Rect position, string text)
		{
			s_Texts.Add(text);
		}

		public static void Label(Rect position, string text)
		{
			s_Texts.Add(text);
		}

		/// <summary>True once, for the text handed to EngineHost.ClickGuiButton before this pass.</summary>
		public static bool Button(Rect position, string text)
		{
			s_Texts.Add(text);
			if (s_PendingClick != null && s_PendingClick == text)
			{
				s_PendingClick = null;
				return true;
			}
			return false;
		}

		internal static void BeginPass()
		{
			s_Texts = new List<string>();
		}

		internal static void EndPass()
		{
			s_LastTexts = s_Texts;
			s_PendingClick = null;
		}

		internal static void Reset()
		{
			s_Texts = new List<string>();
			s_LastTexts = new List<string>();
			s_PendingClick = null;
		}
	}
}
