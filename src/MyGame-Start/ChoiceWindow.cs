/*
 * A numbered choice list on a window object. ShowOptions sets the option count and message and
 * opens the window. C shows the cursor, Up and Down move a 1-based selection that wraps, and a
 * second C plays the "kettei" clip; after a short wait the window closes. Call UpdateWithInput
 * once per frame with a KeyInput already read for that frame, and read GetSelectedIndex once the
 * state is StateClosed.
 */
using UnityEngine;

namespace myGame
{
	class ChoiceWindow : StateBase
	{
		public const int StateClosed    = 0;
		public const int StateOpening   = 1;
		public const int StateSelecting = 2;
		public const int StateDecided   = 3;

		private string mMessage;
		private int mCount;

		public AudioSource CursorOnSound;
		public AudioSource CursorSelSound;

		private GameObject mDwOri;
		private GameObject mDwCur;
		private GameObject mDwCurAnim;
		private TextMesh objTM;

		/// <summary>
		/// The selection runs from 1 to mSelMax, and ShowOptions resets it to 1.
		/// </summary>
		private int mSelMax = 2;
		private int mSel = 1;

		public ChoiceWindow() {
		}

		public int GetSelectedIndex(){
			return mSel;
		}
		public void Initialize(GameObject aDwOri){
			mDwOri = aDwOri;
			mDwCur = aDwOri.transform.FindChild("MadoCrslObj").gameObject;
			mDwCurAnim = mDwCur.transform.FindChild("madocrslpos/wincrslyoko").gameObject;
			objTM = (TextMesh)aDwOri.transform.FindChild("MadoText").GetComponent("TextMesh");

			CursorOnSound = GameObject.Find("Se_curon").GetComponent<AudioSource>();
			CursorSelSound = GameObject.Find("Se_cursel").GetComponent<AudioSource>();

			mDwOri.SetActiveRecursively(false);
			mDwCur.SetActiveRecursively(false);

			SetState(StateClosed);
		}
		public void SetState(int aSt){
			setSt(aSt);
		}
		public void ShowOptions(int aSelNum, string aMsg){
			mSelMax = aSelNum;
			mSel = 1;
			mMessage = aMsg;
			objTM.text = mMessage;
			SetState(StateOpening);
		}
		public void ApplyCursorPosition(){
			Vector3 p = mDwCur.transform.position;
			switch(mSel){
			// Only selections 1 to 3 have a cursor height. Any other index keeps the y read from
			// the cursor's current position.
			case 1:	p.y = -0.43f;	break;
			case 2:	p.y = -0.66f;	break;
			case 3:	p.y = -0.9f;	break;
			}
			mDwCur.transform.localPosition = new Vector3(0.22f, p.y, -0.08f);
		}
		public void UpdateWithInput(KeyInput aPut){
			switch(getSt()){
			case StateClosed:		stepStNot(); break;
			case StateOpening:		stepStOpening(aPut); break;
			case StateSelecting:	stepStSelecting(aPut); break;
			case StateDecided:		stepStDecided(aPut); break;
			}
		}
		private void stepStNot() {
			if(mStSub == 0){
				mDwOri.SetActiveRecursively(false);
				mDwCur.SetActiveRecursively(false);
				mCount = 0;
				nextStSub();
			}
			else if(mStSub == 1){
			}
		}
		private void stepStOpening(KeyInput aPut) {
			if(mStSub == 0){
				mDwOri.SetActiveRecursively(true);
				mDwCur.SetActiveRecursively(false);
				nextStSub();
			}
			else if(mStSub == 1){
				if(aPut.IsPressed(aPut.KeyC)){
					SetState(StateSelecting);
					// Only the entry sub-step of the new state runs here. The C press that left
					// StateOpening is therefore not also taken as a decision in the same frame.
					stepStSelecting(aPut);
					CursorSelSound.Play();
				}
			}
		}
		private void stepStSelecting(KeyInput aPut) {
			if(mStSub == 0){
				mDwCur.SetActiveRecursively(true);
				mDwCurAnim.animation.Play("move");
				nextStSub();
			}
			else if(mStSub == 1){
				if(aPut.IsPressed(aPut.KeyUp)){
					mSel --;
					// The selection wraps: with mSelMax 3, Up from 1 goes to 3 and Down from 3
					// goes back to 1.
					if(mSel < 1) mSel = mSelMax;
					CursorSelSound.Play();
				}
				if(aPut.IsPressed(aPut.KeyDown)){
					mSel ++;
					if(mSel > mSelMax) mSel = 1;
					CursorSelSound.Play();
				}
				if(aPut.IsPressed(aPut.KeyC)){
					SetState(StateDecided);
					stepStDecided(aPut);
					CursorOnSound.Play();
				}
			}
		}
		private void stepStDecided(KeyInput aPut) {
			if(mStSub == 0){
				mDwCurAnim.animation["kettei"].wrapMode = WrapMode.Once;
				mDwCurAnim.animation.Play("kettei");
				mCount = 0;
				nextStSub();
			}
			else if(mStSub == 1){
				mCount ++;
				// mCount goes past 30 on the 31st frame after the entry frame, so the decision
				// animation shows for 31 frames before the window hides.
				if(mCount > 30){
					SetState(StateClosed);
					stepStNot();
				}
			}
		}
	}
}
