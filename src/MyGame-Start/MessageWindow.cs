/*
 * A typewriter text window. StartMessage or ShowMessage stores the text and opens the window, and
 * typing reveals one more character every mTextSpeed frames. C skips to the full text and shows
 * the cursor, and a second C closes it. UpdateMessage is the per-frame driver and expects a
 * KeyInput already read that frame.
 */
using UnityEngine;

namespace myGame
{
	class MessageWindow : StateBase
	{
		public const int StateClosed   = 0;
		public const int StateOpening  = 1;
		public const int StateTyping   = 2;
		public const int StateComplete = 3;

		private string mMessage;
		
		private int mTextSpeed = 1;
		private bool mbLogSet;
		private string mMessageLog;
		private int mCount;
		
		public AudioSource CursorOnSound;
		public AudioSource CursorSelSound;
		
		private GameObject mDwOri;
		private GameObject mDwCur;
		private TextMesh objTM;

		public MessageWindow() {
		}

		public void Initialize(GameObject aDwOri){
			mDwOri = aDwOri;
			mDwCur = aDwOri.transform.FindChild("MadoCrslObj").gameObject;
			objTM = (TextMesh)aDwOri.transform.FindChild("MadoText").GetComponent("TextMesh");
			
			CursorOnSound = GameObject.Find("Se_curon").GetComponent<AudioSource>();
			CursorSelSound = GameObject.Find("Se_cursel").GetComponent<AudioSource>();
		
			mDwOri.SetActiveRecursively(false);
			mDwCur.SetActiveRecursively(false);
		}
		public void SetState(int aSt){
			setSt(aSt);
		}
		public void SetVisible(bool aShow){
			mDwOri.SetActiveRecursively(aShow);
			if(!aShow) {
				setSt(StateClosed);
				stepStNot();
			}
		}
		public void ShowMessage(string aName, string aMsg){
			// StartMessage clears the name line, so it has to run before the name is set.
			StartMessage(aMsg);
			mMessageLog = aName;
			mbLogSet = true;
		}
		public void StartMessage(string aMsg){
			mMessage = aMsg;
			
			objTM.text = string.Empty;
			setSt(StateOpening);
			
			mMessageLog = string.Empty;
			mbLogSet = false;
		}
		private void drawMes(string aString){
			if(mbLogSet){
				// With a name set, the name is shown on its own line above the text.
				objTM.text = mMessageLog+"\r\n"+aString;
			}
			else {
				objTM.text = aString;
			}
		}
		public void Reset() {
		}
		public void UpdateMessage(KeyInput aPut) {
			switch(getSt()){
			case StateClosed:		stepStNot(); break;
			case StateOpening:	stepStOpening(aPut); break;
			case StateTyping:	stepStTyping(aPut); break;
			case StateComplete:	stepStComplete(aPut); break;
			}
		}
		private void stepStNot() {
			if(mStSub == 0){
				mDwCur.SetActiveRecursively(false);
				mCount = 0;
				nextStSub();
			}
			else if(mStSub == 1){
			}
		}
		private void stepStOpening(KeyInput aPut) {
			if(mStSub == 0){
				mCount = 0;
				nextStSub();
			}
			else if(mStSub == 1){
				// Opening waits one frame after its entry before typing starts.
				SetState(StateTyping);
				stepStTyping(aPut);
			}
		}
		
		private void stepStTyping(KeyInput aPut) {
			if(mStSub == 0){
				// The message must have at least one character, since Substring(0, 1) throws on an
				// empty string.
				drawMes(mMessage.Substring(0, 1));
				
				mCount = mTextSpeed;
				nextStSub();
			}
			else if(mStSub == 1){
				if(aPut.IsPressed(aPut.KeyC)){
					SetState(StateComplete);
					stepStComplete(aPut);
					return ;
				}
				mCount ++;
				
				// With mTextSpeed 1 and "abc", the entry frame draws "a" and mCount 2 and 3 draw
				// "ab" and "abc". At 4 the window completes.
				if(mCount > mMessage.Length * mTextSpeed){
					SetState(StateComplete);
					stepStComplete(aPut);
					return ;
				}
				drawMes(mMessage.Substring(0,mCount / mTextSpeed));
			}
		}
		private void stepStComplete(KeyInput aPut) {
			if(mStSub == 0){
				mDwCur.SetActiveRecursively(true);
				
				drawMes(mMessage);
				
				mCount = 0;
				nextStSub();
			}
			else if(mStSub == 1){
				if(aPut.IsPressed(aPut.KeyC)){
					SetState(StateClosed);
					stepStNot();
					CursorSelSound.Play();
				}
			}
		}
	}
}
