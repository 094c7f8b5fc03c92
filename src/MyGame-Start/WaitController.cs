/*
 * Counts frames for a wait and returns to stNot when done.
 */
using UnityEngine;

namespace myGame
{
	class WaitController : EventStateBase{
		public int Counter;
		public int WaitFrames;
		
		public WaitController() {
		}

		public void Stop(){
			setSt(stNot);
		}
		public void StartWait(int aCountMax){
			WaitFrames = aCountMax;
			setSt(stMove);
		}
		public void UpdateState(){
			switch(getSt()){
			case stNot:		stepStNot(); break;
			case stMove:	stepStMove(); break;
			}
		}
		private void stepStNot() {
			if(mStSub == 0){
				nextStSub();
			}
			else if(mStSub == 1){
			}
		}
		private void stepStMove() {
			if(mStSub == 0){
				Counter = 0;
				nextStSub();
			}
			else if(mStSub == 1){
				Counter ++;
				// StartWait(2) stops when Counter reaches 3, so a wait lasts WaitFrames + 1 steady
				// frames after the entry frame.
				if(Counter > WaitFrames){
					Stop();
					stepStNot();
				}
			}
		}
	}
}
