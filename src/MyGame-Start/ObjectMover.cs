/*
 * Places an object at the fixed point (0, 0, 10) with scale 1. Initialize picks StateCentered, the
 * first UpdateState sets Position, and ApplyTransform copies it to the object.
 */
using UnityEngine;

namespace myGame
{
	class ObjectMover : StateBase {
		public const int StateNone = 0;
		public const int StateCentered = 1;

		private float mScnNextSclMin = 1f;
		
		public Vector3 Position;
		
		private GameObject mDwOri;
		
		public ObjectMover() {
		}
		
		public Vector3 GetScale(){
			return new Vector3(mScnNextSclMin,mScnNextSclMin,mScnNextSclMin);
		}
		public Vector3 GetPosition(){
			return Position;
		}
		public void Initialize(GameObject aDwOri){
			
			mDwOri = aDwOri;
			
			setSt(StateCentered);
		}
		public void ApplyTransform(){
			mDwOri.transform.position = GetPosition();
			mDwOri.transform.localScale = GetScale();
		}
		public void UpdateState(){
			switch(getSt()){
			case StateNone:			stepStNot(); break;
			case StateCentered:		stepStCentered(); break;
			}
		}

		private void stepStNot() {
			if(mStSub == 0){
				nextStSub();
			}
			else if(mStSub == 1){
			}
		}
		private void stepStCentered() {
			if(mStSub == 0){
				// Position is set only on entry. Because it is public, writes made after this stay
				// until the state is set again.
				Position.x = 0;
				Position.y = 0;
				Position.z = 10f;
		
				nextStSub();
			}
			else if(mStSub == 1){
			}
		}
	}
}
