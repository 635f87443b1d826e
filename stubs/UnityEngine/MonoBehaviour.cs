// Stand-in for UnityEngine.MonoBehaviour: Invoke, InvokeRepeating and coroutines, all counted in
// scaled time and stopped when the object is destroyed or switched off.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		public bool useGUILayout = true;
		internal bool awoken, started;
		internal readonly List<Routine> routines = new List<Routine>();
		internal readonly List<Invocation> invokes = new List<Invocation>();

		internal sealed class Routine
		{
			public string name;
			public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
			public float wait;
			public AsyncOperation op;
		}
		internal sealed class Invocation
		{
			public string name;
			public float left, repeat;
		}

		public void Invoke(string methodName, float time) { invokes.Add(new Invocation { name = methodName, left = time, repeat = -1 }); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { invokes.Add(new Invocation { name = methodName, left = time, repeat = repeatRate }); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Begin(routine, null); }
		public Coroutine StartCoroutine(string methodName) { return Begin((IEnumerator)Host.Method(GetType(), methodName).Invoke(this, null), methodName); }
		public void StopCoroutine(string methodName) { routines.RemoveAll(r => r.name == methodName); }

		Coroutine Begin(IEnumerator e, string name)
		{
			var r = new Routine { name = name };
			r.stack.Push(e);
			routines.Add(r);
			Step(r);
			return new Coroutine();
		}

		/// <summary>Runs the routine to its next wait; false once it has ended or was stopped.</summary>
		internal bool Step(Routine r)
		{
			while (r.stack.Count > 0 && routines.Contains(r))
			{
				IEnumerator e = r.stack.Peek();
				if (!e.MoveNext()) { r.stack.Pop(); continue; }
				object y = e.Current;
				if (y is IEnumerator inner) { r.stack.Push(inner); continue; }
				// A yielded Coroutine, such as the result of StartCoroutine, matches no case below
				// and resumes the caller next frame, whereas Unity makes the caller wait until
				// that coroutine ends.
				if (y is WaitForSeconds w) r.wait = w.seconds;
				r.op = y as AsyncOperation;
				return true;
			}
			routines.Remove(r);
			return false;
		}

		/// <summary>One frame of invokes and coroutines, in scaled time.</summary>
		internal void Tick(float dt)
		{
			foreach (Invocation i in invokes.ToArray())
			{
				i.left -= dt;
				if (i.left > 0 || !invokes.Contains(i)) continue;
				if (i.repeat > 0) i.left += i.repeat; else invokes.Remove(i);
				Host.Send(this, i.name, null);
			}
			foreach (Routine r in routines.ToArray())
			{
				if (r.op != null && !r.op.isDone) continue;
				if (r.wait > 0 && (r.wait -= dt) > 0) continue;
				Step(r);
			}
		}
	}

	public sealed class Coroutine { }
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}
}
