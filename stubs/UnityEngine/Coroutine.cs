// Stand-in for Unity's coroutines and yield instructions: WaitForSeconds (scaled time), WaitForSecondsRealtime,
// WaitForEndOfFrame, null/0 (next frame), WWW, AsyncOperation, nested IEnumerator and Coroutine.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class WaitForSecondsRealtime : YieldInstruction
	{
		internal float seconds;
		public WaitForSecondsRealtime (float time) { seconds = time; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal List<IEnumerator> stack = new List<IEnumerator> ();
		internal bool done;
		object wait;
		float until;
		long frame;

		internal Coroutine (MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			stack.Add (routine);
		}

		internal bool AtEndOfFrame { get { return wait is WaitForEndOfFrame; } }

		internal bool Ready ()
		{
			if (done) return false;
			if (wait == null) return Host.frameCount > frame;
			if (wait is WaitForSeconds) return Time.time >= until;
			if (wait is WaitForSecondsRealtime) return Time.realtimeSinceStartup >= until;
			if (wait is WaitForEndOfFrame) return true;
			if (wait is WWW) return ((WWW)wait).isDone;
			if (wait is AsyncOperation) return ((AsyncOperation)wait).isDone;
			if (wait is Coroutine) return ((Coroutine)wait).done;
			return Host.frameCount > frame;
		}

		internal void Step ()
		{
			while (!done && stack.Count > 0) {
				IEnumerator top = stack [stack.Count - 1];
				bool more;
				try {
					more = top.MoveNext ();
				} catch (System.Exception e) {
					done = true;
					Debug.LogException (e);
					return;
				}
				if (!more) {
					stack.RemoveAt (stack.Count - 1);
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator) {
					stack.Add ((IEnumerator)y);
					continue;
				}
				wait = y;
				frame = Host.frameCount;
				if (y is WaitForSeconds) until = Time.time + ((WaitForSeconds)y).seconds;
				if (y is WaitForSecondsRealtime) until = Time.realtimeSinceStartup + ((WaitForSecondsRealtime)y).seconds;
				return;
			}
			done = true;
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		internal bool done;
		public bool isDone { get { return done; } }
		/// <summary>
		/// This reads 0.9 from the start instead of rising from 0 as in Unity. allowSceneActivation
		/// is only stored by this class, while in Unity false holds a scene load at 0.9 until it is
		/// set true.
		/// </summary>
		public float progress { get { return done ? 1f : 0.9f; } }
		public bool allowSceneActivation { get; set; } = true;
	}
}
