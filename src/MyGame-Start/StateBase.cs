/*
 * A shared two-level state machine: a state number plus a sub-step, where 0 means one-time entry
 * and 1 the steady phase.
 */
using UnityEngine;

namespace myGame
{
	public class StateBase
	{
		public int CurrentState;
		public int mStSub;
		
		public StateBase() {
		}
		
		public void setSt(int aSt) {
			CurrentState = aSt;
			// Because the sub-step resets, setting the same state again reruns its entry.
			mStSub = 0;
		}

		public int getSt() {
			return CurrentState;
		}
		public void nextStSub() {
			mStSub ++;
		}
	}

	public class EventStateBase : StateBase
	{
		public const int stNot = 0;
		public const int stMove = 1;

		public int Result;

		public EventStateBase() {
		}
	}
}
