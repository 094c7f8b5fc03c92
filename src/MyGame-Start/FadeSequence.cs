/*
 * A one-shot fade script over a FadeScreen on "FadeObj". Starting covered, it fades the overlay
 * away over 30 frames and waits until the C key is held. It then fades back in over 30 frames and
 * idles.
 */
using UnityEngine;

namespace myGame
{
	class FadeSequence : StateBase
	{
		public const int StateIdle = 0;
		public const int StateFadingOut = 1;
		public const int StateWaitInput = 2;
		public const int StateFadingIn = 3;
		private GameObject mFdOri;
		
		FadeScreen mFade = new FadeScreen();
		
		public FadeSequence() {
		}
		
		public void Initialize(){
			mFdOri = GameObject.Find("FadeObj");
			mFade.Setup(mFdOri);
			
			mFade.BeginFade(FadeScreen.StateShown, 30);
			setSt(StateFadingOut);
		}
		public void UpdateState(){
			// The overlay is stepped first, so the state checks below see its state from this
			// frame.
			mFade.UpdateFade();
			
			switch(getSt()){
			case StateIdle:		stepStNot(); break;
			case StateFadingOut:	stepStFadeOut(); break;
			case StateWaitInput:	stepStWaitInput(); break;
			case StateFadingIn:	stepStFadeIn(); break;
			}
		}
		public void ApplyFade(){
			mFade.ApplyFade();
		}
		private void stepStNot() {
			if(mStSub == 0){
				nextStSub();
			}
			else if(mStSub == 1){
			}
		}
		
		private void stepStFadeOut() {
			if(mStSub == 0){
				mFade.BeginFade(FadeScreen.StateFadingOut, 30);
				nextStSub();
			}
			else if(mStSub == 1){
				if(mFade.getSt() == FadeScreen.StateHidden){
					setSt(StateWaitInput);
					stepStWaitInput();
				}
			}
		}
		
		private void stepStWaitInput() {
			if(mStSub == 0){
				nextStSub();
			}
			else if(mStSub == 1){
				// Input.GetKey tests whether the key is held, not whether it was just pressed. A
				// key held through the fade-out therefore moves on at once.
				if(Input.GetKey("c")) {
					setSt(StateFadingIn);
					stepStFadeIn();
				}
			}
		}
		private void stepStFadeIn() {
			if(mStSub == 0){
				mFade.BeginFade(FadeScreen.StateFadingIn, 30);
				nextStSub();
			}
			else if(mStSub == 1){
				if(mFade.getSt() == FadeScreen.StateShown){
					setSt(StateIdle);
					stepStNot();
				}
			}
		}
	}
}
