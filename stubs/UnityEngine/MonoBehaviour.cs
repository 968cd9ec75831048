// Stand-in for Unity's engine: MonoBehaviour (script lifecycle flags and coroutines), Coroutine, WaitForSeconds.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool _Awoken;
		internal bool _Started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!World.IsLive(_GameObject))
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine();
			c._Owner = this;
			c._Routine = routine;
			c._Stack.Push(routine);
			World.Coroutines.Add(c);
			World.StepCoroutine(c);
			return c;
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null)
				World.StopCoroutine(routine);
		}

		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine c in World.Coroutines.ToArray())
				if (c._Owner == (object)this && c._Routine == routine)
					World.StopCoroutine(c);
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour _Owner;
		internal IEnumerator _Routine;
		internal Stack<IEnumerator> _Stack = new Stack<IEnumerator>();
		internal int _ResumeFrame;
		internal float _ResumeTime;
		internal Coroutine _WaitFor;
		internal bool _Done;

		internal Coroutine()
		{
		}
	}

	/// <summary>Waits this many seconds of scaled game time.</summary>
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float _Seconds;

		public WaitForSeconds(float seconds)
		{
			_Seconds = seconds;
		}
	}
}
