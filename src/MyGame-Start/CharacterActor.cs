/*
 * Drives one character model through a small state machine built on StateBase. Initialize binds
 * the root object and its "humanpos/human" child. On its first sub-step, UpdateState plays the
 * clip for the current state. UpdateTransform then writes the resulting position and facing to the
 * root, and both must be called every frame after Initialize.
 */
using UnityEngine;

namespace myGame
{
	public class CharacterActor : StateBase
	{
		public const int stNot = 0;
		public const int stTati = 1;
		public const int stSuwaru = 2;
		public const int stKatu = 3;

		private int	mCount;
		public Vector3 mPos;
		public Vector3 mRot;
		private Vector3 mPosAdd;
		private float mSuwT;
		private GameObject mDwOri;
		private GameObject mDwSub;
		
		public CharacterActor() {
		}
		
		public void setPos(Vector3 aPos) {
			mPos = aPos;
		}
		public int getCount() {
			return mCount;
		}
		/// <summary>
		/// The drawn position is the base position plus a per-state offset. The offset is zero in
		/// stTati and (0, mSuwT, 0) in stSuwaru and stKatu.
		/// </summary>
		public Vector3 getPos() {
			return mPos + mPosAdd;
		}
		public Vector3 getRot() {
			return mRot;
		}

		public void Initialize(GameObject aDwOri, Vector3 pos, Vector3 rot) {
			
			mDwOri = aDwOri;
			mDwSub = mDwOri.transform.FindChild("humanpos/human").gameObject;
			
			setSt(stSuwaru);
			
			mPos.x = pos.x;
			mPos.y = pos.y;
			mPos.z = pos.z;
			
			mRot.x = rot.x;
			mRot.y = rot.y;
			mRot.z = rot.z;
		}
		public void Release(){
		}
		public void UpdateTransform() {
			
			mDwOri.transform.position = getPos();
		
			// mRot is used as a direction vector, not as angles, so the model faces the point one
			// mRot away from its drawn position.
			mDwOri.transform.LookAt(getPos() + getRot());
		}
		public void UpdateState() {
			switch(getSt()) {
			case stNot:	stepStNot(); break;
			case stTati:	stepStTati(); break;
			case stSuwaru:	stepStSuwaru(); break;
			case stKatu:	stepStKatu(); break;
			}
		}
		private void stepStNot() {
			if(mStSub == 0) {
				nextStSub();
			}
			else if(mStSub == 1) {
			}
		}
		private void stepStTati() {
			if(mStSub == 0) {
				mDwSub.animation.Play("tati");
				
				mPosAdd = new Vector3(0,0,0);
				
				nextStSub();
			}
			else if(mStSub == 1) {
				
			}
		}
		private void stepStSuwaru() {
			if(mStSub == 0) {
				mDwSub.animation.Play("suwaru");
				
				mPosAdd = new Vector3(0,mSuwT,0);
				
				nextStSub();
			}
			else if(mStSub == 1) {
				
			}
		}
		private void stepStKatu() {
			if(mStSub == 0) {
				mDwSub.animation["katu"].speed = 2;
				mDwSub.animation["katu"].wrapMode = WrapMode.Once;
				mDwSub.animation.Play("katu");
				
				mPosAdd = new Vector3(0,mSuwT,0);
				
				nextStSub();
			}
			else if(mStSub == 1) {
				// The "katu" clip plays at double speed and only once. When it has stopped, the
				// actor returns to stSuwaru and runs that entry at once, so the "suwaru" clip
				// starts in the same frame.
				if(!mDwSub.animation.IsPlaying("katu")) {
					setSt(stSuwaru);
					stepStSuwaru();
				}
			}
		}
	}
}
