/*
 * Sequences an opening scene: Initialize binds a maker and a fade screen found by name, then each
 * UpdateState advances both and dispatches on the state. Logo waits for the maker to stop, a
 * counter waits out mCountMax updates, a fade starts, then stNot idles.
 */
using UnityEngine;

namespace myGame
{
	public class MyScnMaker : StateBase
	{
		public const int stNot = 0;
		public const int stLogo = 1;
		public const int stWait = 2;
		public const int stFade = 3;

		private GameObject mMkOri;
		private GameObject mFdOri;
		private int mCount;
		
		private MyMaker mMaker = new MyMaker();
		private FadeScreen mFade = new FadeScreen();
		
		/// <summary>
		/// Length of the wait in updates; stWait leaves only once the count exceeds it, so 60 gives
		/// 61 counting updates.
		/// </summary>
		private int mCountMax = 60;
		
		public MyScnMaker() {
		}
		
		public void Initialize(){
			mMkOri = GameObject.Find("MakerObj");
			mMaker.Initialize(mMkOri);
			mMaker.setSt(MyMaker.stStart);
			
			mFdOri = GameObject.Find("FadeObj");
			mFade.Setup(mFdOri);
			mFade.BeginFade(FadeScreen.StateHidden, 30);
			mFade.UpdateFade();
			
			setSt(stLogo);
		}
		/// <summary>
		/// The maker and fade advance before the switch, so the state checks see this update's
		/// results.
		/// </summary>
		public void UpdateState(){
			mMaker.UpdateState();
			mFade.UpdateFade();
			
			switch(getSt()){
			case stNot:		stepStNot(); break;
			case stLogo:	stepStLogo(); break;
			case stWait:	stepStWait(); break;
			case stFade:	stepStFade(); break;
			}
		}
		public void Render(){
			mFade.ApplyFade();
			mMaker.ApplyTransform();
		}
		private void stepStNot() {
			if(mStSub == 0){
				nextStSub();
			}
			else if(mStSub == 1){
			}
		}
		private void stepStLogo() {
			if(mStSub == 0){
				nextStSub();
			}
			else if(mStSub == 1){
				if(mMaker.getSt() == MyMaker.stStop){
					// Calling the new state's step right after setSt starts it in this update
					// instead of the next.
					setSt(stWait);
					stepStWait();
				}
			}
		}
		private void stepStWait() {
			if(mStSub == 0){
				mCount = 0;
				nextStSub();
			}
			else if(mStSub == 1){
				mCount ++;
				if(mCount > mCountMax){
					setSt(stFade);
					stepStFade();
				}
			}
		}
		private void stepStFade() {
			if(mStSub == 0){
				mFade.BeginFade(FadeScreen.StateFadingIn, 30);
				nextStSub();
			}
			else if(mStSub == 1){
				if(mFade.getSt() == FadeScreen.StateShown){
					setSt(stNot);
					stepStNot();
				}
			}
		}
	}
}
