/*
 * Slides an object leftward along x until x reaches 0, then stops. stStart enters from x 300 at 8
 * units per frame, and stEStart from x 100, y 45 at 0.3 units per frame. Scale stays 1, and
 * ApplyTransform pushes position and scale to the object.
 */
using UnityEngine;

namespace myGame
{
	public class MyMaker : StateBase
	{
		public const int stNot = 0;
		public const int stStart = 1;
		public const int stEStart = 2;
		public const int stStop = 3;
		
		private float mRan = -8f;
		
		private float mScnChgSpd = -0.3f;
		private float mScnNextSclMin = 1f;
		
		private Vector3 mPos;
		private Vector3 mPosAdd;
		
		private GameObject mDwOri;
		
		public MyMaker() {
		}
		
		public Vector3 getScl(){
			return new Vector3(mScnNextSclMin,mScnNextSclMin,mScnNextSclMin);
		}
		public Vector3 getPos(){
			return mPos;
		}
		public void Initialize(GameObject aDwOri){
			mDwOri = aDwOri;
			// Until a start state is chosen, mPos stays at its default of zero.
			setSt(stNot);
		}
		public void ApplyTransform(){
			mDwOri.transform.position = getPos();
			mDwOri.transform.localScale = getScl();
		}
		public void UpdateState(){
			switch(getSt()) {
			case stNot:		stepStNot(); break;
			case stStart:	stepStStart(); break;
			case stEStart:	stepStEStart(); break;
			case stStop:	stepStStop(); break;
			}
		}
		private void stepStNot() {
			if(mStSub == 0){
				nextStSub();
			}
			else if(mStSub == 1){
			}
		}
		private void stepStStart() {
			if(mStSub == 0){
				mPos.x = +300f;
				mPos.y = 0;
				mPos.z = 10f;
				
				mPosAdd.x = mRan;
				mPosAdd.y = 0;
				mPosAdd.z = 0;
				
				nextStSub();
			}
			else if(mStSub == 1){
				mPos += mPosAdd;
				// From 300 at -8 per frame, x first goes below zero on the 38th frame (at -4) and
				// is clamped to 0. The stEStart path from 100 takes about 334 frames.
				if(mPos.x < 0){
					mPos.x = 0;
					setSt(stStop);
					stepStStop();
				}
			}
		}
		private void stepStEStart() {
			if(mStSub == 0){
				mPos.x = 100f;
				mPos.y = 45;
				mPos.z = 0;
				
				mPosAdd.x = mScnChgSpd;
				mPosAdd.y = 0;
				mPosAdd.z = 0;
				
				nextStSub();
			}
			else if(mStSub == 1){
				mPos += mPosAdd;
				if(mPos.x < 0){
					mPos.x = 0;
					setSt(stStop);
					stepStStop();
				}
			}
		}
		private void stepStStop() {
			if(mStSub == 0){
				nextStSub();
			}
			else if(mStSub == 1){
			}
		}
	}
}
