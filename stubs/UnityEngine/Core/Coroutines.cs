// Engine stand-in: coroutines and the yield instructions they wait on.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// A Coroutine keeps a stack of nested enumerators and steps the top one to its next yield.
	/// Wait turns that yield into a phase, the earliest frame, and a time or an object to watch,
	/// and Ready checks these before Step runs again.
	/// </summary>
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public void Reset() { }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		internal float readyAt;
		/// <summary>
		/// This reports only 0 or 1, unlike Unity, which reports progress as the load goes on.
		/// </summary>
		public float progress { get { return isDone ? 1f : 0f; } }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal enum Phase { Update, Fixed, EndOfFrame }

		internal readonly MonoBehaviour owner;
		internal readonly string methodName;
		internal readonly IEnumerator root;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done;
		internal Phase phase = Phase.Update;
		internal float resumeAt;
		internal object waitFor;
		internal int readyFrame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			this.owner = owner;
			this.methodName = methodName;
			root = routine;
			stack.Push(routine);
		}

		internal void Stop() { done = true; }

		// Whether the coroutine may go on in this phase of the frame.
		internal bool Ready(Phase now)
		{
			if (done || phase != now || Engine.frame < readyFrame) return false;
			if (waitFor is Coroutine c) return c.done;
			if (waitFor is AsyncOperation op) return op.isDone;
			if (waitFor is CustomYieldInstruction cy) return !cy.keepWaiting;
			return Time.time >= resumeAt;
		}

		// Runs the routine up to its next yield.
		internal void Step()
		{
			waitFor = null;
			while (!done)
			{
				IEnumerator top = stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (System.Exception e) { Debug.LogException(e); done = true; return; }
				if (done) return;
				if (!more)
				{
					stack.Pop();
					if (stack.Count == 0) { done = true; return; }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested && !(y is CustomYieldInstruction)) { stack.Push(nested); continue; }
				Wait(y);
				return;
			}
		}

		void Wait(object y)
		{
			phase = Phase.Update;
			resumeAt = 0f;
			readyFrame = Engine.frame + 1;
			if (y is WaitForSeconds ws) resumeAt = Time.time + ws.seconds;
			else if (y is WaitForFixedUpdate) phase = Phase.Fixed;
			else if (y is WaitForEndOfFrame) { phase = Phase.EndOfFrame; readyFrame = Engine.inEndOfFrame ? Engine.frame + 1 : Engine.frame; }
			else if (y is Coroutine || y is AsyncOperation || y is CustomYieldInstruction) { waitFor = y; readyFrame = Engine.frame; }
		}
	}
}
