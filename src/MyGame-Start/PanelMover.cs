/*
 * Places an object at one of two fixed points with scale 1, chosen by state: StateMiddle at
 * (-11.3, -3.8, 10) and StateLow at (-11.3, -7.6, 10). Initialize chooses StateMiddle. The point
 * is set on the next UpdateState and reaches the object only when ApplyTransform runs.
 */
using UnityEngine;

namespace myGame
{
	class PanelMover : StateBase
	{
		public const int StateNone = 0;
		public const int StateMiddle = 1;
		public const int StateLow = 2;
		
		private float mScnNextSclMin = 1f;

		private Vector3 mPos;
		
		private GameObject mDwOri;
		
		public PanelMover() {
		}
		
		public Vector3 GetScale(){
			return new Vector3(mScnNextSclMin,mScnNextSclMin,mScnNextSclMin);
		}
		public Vector3 GetPosition(){
			return mPos;
		}
		public void Initialize(GameObject aDwOri){
			mDwOri = aDwOri;
			
			setSt(StateMiddle);
		}
		public void ApplyTransform(){
			mDwOri.transform.position = GetPosition();
			mDwOri.transform.localScale = GetScale();
		}
		public void UpdateState(){
			switch(getSt()){
			case StateNone:			stepStNot(); break;
			case StateMiddle:		stepStMiddle(); break;
			case StateLow:		stepStLow(); break;
			}
		}
		private void stepStNot() {
			if(mStSub == 0){
				nextStSub();
			}
			else if(mStSub == 1){
			}
		}
		private void stepStMiddle() {
			if(mStSub == 0){
				
				mPos.x = -11.3f;
				mPos.y = -3.8f;
				mPos.z = 10f;
				
				nextStSub();
			}
			else if(mStSub == 1){
			}
		}
		private void stepStLow() {
			if(mStSub == 0){

				mPos.x = -11.3f;
				// Moving between the two states shifts the panel by 3.8 units in y; x and z stay
				// the same.
				mPos.y = -7.6f;
				mPos.z = 10f;

				nextStSub();
			}
			else if(mStSub == 1){
			}
		}
	}
}
