// Stand-in for Unity's engine: Time (a simulated clock of fixed 1/30 s frames), Random, Mathf, Debug.
using System;

namespace UnityEngine
{
	public static class Time
	{
		internal const float FRAME_SECONDS = 1f / 30f;

		private static float s_Time;
		private static float s_DeltaTime;
		private static float s_Realtime;
		private static int s_FrameCount;

		public static float timeScale = 1f;

		public static float time
		{
			get { return s_Time; }
		}

		public static float deltaTime
		{
			get { return s_DeltaTime; }
		}

		public static float unscaledTime
		{
			get { return s_Realtime; }
		}

		public static float unscaledDeltaTime
		{
			get { return FRAME_SECONDS; }
		}

		public static float realtimeSinceStartup
		{
			get { return s_Realtime; }
		}

		public static int frameCount
		{
			get { return s_FrameCount; }
		}

		internal static void Advance()
		{
			s_FrameCount++;
			// Every frame lasts exactly 1/30 s and realtimeSinceStartup counts these simulated
			// frames, whereas Unity measures frame times and realtimeSinceStartup from the real
			// clock.
			s_Realtime += FRAME_SECONDS;
			s_DeltaTime = FRAME_SECONDS * timeScale;
			s_Time += s_DeltaTime;
		}

		internal static void Reset()
		{
			s_Time = 0f;
			s_DeltaTime = 0f;
			s_Realtime = 0f;
			s_FrameCount = 0;
			timeScale = 1f;
		}
	}

	public static class Random
	{
		private static System.Random s_Rng = new System.Random();
		private static int s_Seed;

		public static int seed
		{
			get { return s_Seed; }
			set
			{
				s_Seed = value;
				s_Rng = new System.Random(value);
			}
		}

		/// <summary>0 to 1 inclusive.</summary>
		public static float value
		{
			get { return s_Rng.Next(0, (1 << 24) + 1) / (float)(1 << 24); }
		}

		/// <summary>min to max-1; min when max is not above min.</summary>
		public static int Range(int min, int max)
		{
			return max <= min ? min : s_Rng.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (max - min) * value;
		}

		internal static void Reset()
		{
			s_Rng = new System.Random();
			s_Seed = 0;
		}
	}

	public static class Mathf
	{
		public static int RoundToInt(float f)
		{
			return (int)Math.Round(f, MidpointRounding.ToEven);
		}

		public static float Clamp01(float value)
		{
			return value < 0f ? 0f : (value > 1f ? 1f : value);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogException(Exception exception)
		{
			World.LogException(exception);
		}
	}
}
