/*
 * A full-screen black overlay whose alpha changes per frame. BeginFade chooses a state and a frame
 * count, UpdateFade advances mPow, and ApplyFade writes the offset and alpha to the overlay's
 * material.
 */
using UnityEngine;

namespace myGame
{
	class FadeScreen : StateBase
	{
		public const int StateHidden    = 0;
		public const int StateShown     = 1;
		public const int StateFadingOut = 2;
		public const int StateFadingIn  = 3;

		private Vector3 mPos;
		private float mPow;
		private int mCountMax;
		private int mCount;
		
		private GameObject mDwOri;
		private GameObject mDwSub;
		
		public FadeScreen() {
		}
		public float GetAlpha() {
			return mPow;
		}
		public Vector3 GetOffset() {
			return mPos;
		}
		public void Setup(GameObject aDwOri) {
			mDwOri = aDwOri;
			mDwSub = aDwOri.transform.FindChild("fadepos/fade").gameObject;
			
			mPos = new Vector3(0,0,0.4f);
			
			// The overlay starts opaque, so the screen stays covered until a fade state runs.
			mPow = 1;
		}
		public void BeginFade(int aSt,int aCountMax) {
			setSt(aSt);
			mCountMax = aCountMax;
		}
		public void ApplyFade() {
			mDwOri.transform.localPosition = GetOffset();
			mDwSub.renderer.material.color = new Color(0,0,0,GetAlpha());
		}
		public void UpdateFade() {
			switch(getSt()){
			case StateHidden:		stepStNot();		break;
			case StateShown:		stepStShown();	break;
			case StateFadingOut:	stepStFadeOut();	break;
			case StateFadingIn:		stepStFadeIn();		break;
			}
		}
		private void stepStNot() {
			if(mStSub == 0){
				mPow = 0;
				nextStSub();
			}
			else if(mStSub == 1){
			}
		}
		private void stepStShown() {
			if(mStSub == 0){
				mPow = 1;
				nextStSub();
			}
			else if(mStSub == 1){
			}
		}
		private void stepStFadeOut() {
			if(mStSub == 0){
				mPow = 1;
				mCount = 0;
				
				nextStSub();
			}
			else if(mStSub == 1){
				// Alpha goes from 1 at mCount 0 to 0 at mCount equal to mCountMax. With mCountMax
				// 30 it is 0.5 at mCount 15, and the switch to StateHidden comes at mCount 31.
				mPow = MyMath.MapLinear(0,mCountMax,1,0,mCount);
		
				mCount ++;
				if(mCount > mCountMax) {
					setSt(StateHidden);
					stepStNot();
				}
			}
		}
		private void stepStFadeIn() {
			if(mStSub == 0){
				mPow = 0;
				mCount = 0;
				nextStSub();
			}
			else if(mStSub == 1){
				// This mirrors the fade-out: alpha rises from 0 to 1, then StateShown holds it at
				// 1.
				mPow = MyMath.MapLinear(0,mCountMax,0,1,mCount);
				
				mCount ++;
				if(mCount > mCountMax) {
					setSt(StateShown);
					stepStShown();
				}
			}
		}
	}
}
