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

		public void Initialize(GameObject x){
			mDwOri = x;
			mDwCur = x.transform.FindChild("MadoCrslObj").gameObject;
			objTM = (TextMesh)x.transform.FindChild("MadoText").GetComponent("TextMesh");
			
			CursorOnSound = GameObject.Find("Se_curon").GetComponent<AudioSource>();
			CursorSelSound = GameObject.Find("Se_cursel").GetComponent<AudioSource>();
		
			mDwOri.SetActiveRecursively(false);
			mDwCur.SetActiveRecursively(false);
		}
		public void SetState(int x){
			setSt(x);
		}
		public void SetVisible(bool x){
			mDwOri.SetActiveRecursively(x);
			if(!x) {
				setSt(StateClosed);
				stepStNot();
			}
		}
		public void ShowMessage(string x, string y){
			StartMessage(y);
			mMessageLog = x;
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
			case StateOpening:	stepStWindowWait(aPut); break;
			case StateTyping:	stepStWindowMove(aPut); break;
			case StateComplete:	stepStWindowMove_1(aPut); break;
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
		private void stepStWindowWait(KeyInput aPut) {
			if(mStSub == 0){
				mCount = 0;
				nextStSub();
			}
			else if(mStSub == 1){
				SetState(StateTyping);
				stepStWindowMove(aPut);
			}
		}
		
		private void stepStWindowMove(KeyInput aPut) {
			if(mStSub == 0){
				drawMes(mMessage.Substring(0, 1));
				
				mCount = mTextSpeed;
				nextStSub();
			}
			else if(mStSub == 1){
				if(aPut.IsPressed(aPut.KeyC)){
					SetState(StateComplete);
					stepStWindowMove_1(aPut);
					return ;
				}
				mCount ++;
				int it = mMessage.Length * mTextSpeed;
				
				if(mCount > it){
					SetState(StateComplete);
					stepStWindowMove_1(aPut);
					return ;
				}
				int jt = mCount / mTextSpeed;
				drawMes(mMessage.Substring(0,jt));
			}
		}
		private void stepStWindowMove_1(KeyInput aPut) {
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
