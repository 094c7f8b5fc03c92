/*
 * Event-side wrapper around a ChoiceWindow on "MadoSlObj". ShowOptions opens the list and enters
 * stMove. Once the window closes, the 1-based choice is copied to Result and the controller
 * returns to stNot.
 */
using UnityEngine;

namespace myGame
{
	class SelectController : EventStateBase{
		private ChoiceWindow mMt = new ChoiceWindow();
		
		public SelectController() {
		}

		public void Initialize() {
			mMt.Initialize(GameObject.Find("MadoSlObj"));
			
			setSt(stNot);
		}

		public void SetState(int aSt){
			setSt(aSt);
		}
		public void ShowOptions(int aSelNum, string aMsg){
			mMt.ShowOptions(aSelNum, aMsg);
			setSt(stMove);
		}
		public void ApplyCursorPosition(){
			mMt.ApplyCursorPosition();
		}
		public void UpdateWithInput(KeyInput aPut){
			// The window is stepped first, so its close is seen in the same frame.
			mMt.UpdateWithInput(aPut);
			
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
				nextStSub();
			}
			else if(mStSub == 1){
				if(mMt.getSt() == ChoiceWindow.StateClosed){
					Result = mMt.GetSelectedIndex();
					SetState(stNot);
					stepStNot();
				}
			}
		}
	}
}
