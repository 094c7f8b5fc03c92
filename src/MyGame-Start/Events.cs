/*
 * Script commands as plain data objects, each tagged with a Category (event or command) and a Code
 * from EventBase. Also defines TextWindowController, which wraps a MessageWindow in the
 * EventStateBase stNot/stMove protocol. Only TextEvent, ChoiceEvent and WaitEvent take an owning
 * controller; the command types carry just their arguments.
 */
using UnityEngine;
using System.Collections.Generic;

namespace myGame
{
	class EventBase {
		public const int CategoryEvent = 1;
		public const int CategoryCommand = 2;

		public const int CodeText = 1;
		public const int CodeChoice = 2;
		public const int CodeJump = 3;
		public const int CodeWait = 4;
		public const int CodeBranch = 5;
		public const int CodeCall = 6;
		public const int CodeLabel = 7;
		public const int CodeGoto = 8;
		public const int CodeAssign = 9;
		public const int CodeSwitch = 10;
		public const int CodeEnd = 11;
		public const int CodeMove = 12;
		public const int CodePlaySound = 13;
		
		/// <summary>
		/// The controller that carries out this event; constructors that take no owner leave it
		/// null.
		/// </summary>
		public EventStateBase Owner;
		public int Category;
		public int Code;

		public EventBase() {
		}
	}
	
	class TextEvent : EventBase{
		public string Speaker;
		public string Text;
		
		public TextEvent(EventStateBase aEvent, string aMesA, string aMesB) {
			Owner = aEvent;
			Category = CategoryEvent;
			Code = CodeText;
			Speaker = aMesA;
			Text = aMesB;
		}
	}
	
	class ChoiceEvent : EventBase{
		public string Message;
		public int OptionCount;
		
		public ChoiceEvent(EventStateBase aEvent
			,int aSelNum, string aMes) {
				
			Owner = aEvent;
			Category = CategoryEvent;
			Code = CodeChoice;
			Message = aMes;
			OptionCount = aSelNum;
		}
	}

	class JumpEvent : EventBase{
		public const int JumpKindFixed = 1;
		public const int JumpKindVariable = 2;

		public int Character;
		public int State;

		/// <summary>
		/// Leaves Owner null and stores a character number and a state number as given.
		/// </summary>
		public JumpEvent(int aChara, int aSt) {
				
			Category = CategoryCommand;
			Code = CodeJump;
			Character = aChara;
			State = aSt;
		}
	}

	class WaitEvent : EventBase{
		public int Frames;
		public WaitEvent(EventStateBase aEvent,
			int aCountMax) {
				
			Owner = aEvent;
			Category = CategoryEvent;
			Code = CodeWait;
			Frames = aCountMax;
		}
	}

	class BranchEvent : EventBase{
		/// <summary>
		/// The lists are stored by reference, so later changes the caller makes to them show
		/// through here.
		/// </summary>
		public List<EventBase> ThenCommands;
		public List<EventBase> ElseCommands;
		public List<EventBase> DefaultCommands;
		public BranchEvent(List<EventBase> aThen,
			List<EventBase> aElse,
			List<EventBase> aDefault) {
			Category = CategoryCommand;
			Code = CodeBranch;
			ThenCommands = aThen;
			ElseCommands = aElse;
			DefaultCommands = aDefault;
		}
	}
	
	class CallEvent : EventBase{
		public List<EventBase> Commands;
		public CallEvent(List<EventBase> aEv) {
			Category = CategoryCommand;
			Code = CodeCall;
			Commands = aEv;
		}
	}

	class LabelEvent : EventBase{
		public string TargetName;
		public LabelEvent(string aTarget) {
			Category = CategoryCommand;
			Code = CodeLabel;
			TargetName = aTarget;
		}
	}

	class GotoEvent : EventBase{
		public string PositionName;
		public GotoEvent(string aPos) {
			Category = CategoryCommand;
			Code = CodeGoto;
			PositionName = aPos;
		}
	}

	class AssignEvent : EventBase{
		public string TargetName;
		public string PositionName;
		public AssignEvent(string aTarget, string aPos) {
			Category = CategoryCommand;
			Code = CodeAssign;
			TargetName = aTarget;
			PositionName = aPos;
		}
	}
	
	class SwitchEvent : EventBase{
		public bool Enabled;
		public SwitchEvent(bool aWin) {
			Category = CategoryCommand;
			Code = CodeSwitch;
			Enabled = aWin;
		}
	}

	class EndEvent : EventBase{
		public EndEvent() {
			Category = CategoryCommand;
			Code = CodeEnd;
		}
	}

	class MoveEvent : EventBase{
		public Vector3 Position;
		public Vector3 Rotation;
		public MoveEvent(Vector3 aPos, Vector3 aRot) {
			Category = CategoryCommand;
			Code = CodeMove;
			Position = aPos;
			Rotation = aRot;
		}
	}

	class PlaySoundEvent : EventBase{
		public AudioSource Sound;
		public PlaySoundEvent(AudioSource aSe) {
			Category = CategoryCommand;
			Code = CodePlaySound;
			Sound = aSe;
		}
	}

	/// <summary>
	/// ShowMessage or ShowNewMessage starts the window and enters stMove. stMove ends once the
	/// window reports StateClosed, so polling getSt() for stNot tells a caller the player has
	/// dismissed the text.
	/// </summary>
	class TextWindowController : EventStateBase {
		private MessageWindow mBMes = new MessageWindow();
		public TextWindowController() {
		}
		
		public void Initialize() {
			mBMes.Initialize(GameObject.Find("MadoObj"));

			// MessageWindow.Initialize hides the window object and cursor, so nothing shows until
			// a message starts.
			setSt(stNot);
		}
		
		public void SetVisible(bool aShow){
			mBMes.SetVisible(aShow);
		}
		public void SetState(int aSt){
			setSt(aSt);
		}
		public void ShowMessage(string aName, string aMsg){
			mBMes.ShowMessage(aName, aMsg);
			setSt(stMove);
		}
		public void ShowNewMessage(int aMode, string aMsg){
			mBMes.StartMessage(aMsg);
			setSt(stMove);
		}
		public void Reset() {
		}
		public void UpdateWithInput(KeyInput aPut){
			// The window is stepped before this controller's own state, so the close check below
			// sees the window's state from this same frame.
			mBMes.UpdateMessage(aPut);
			
			switch(getSt()){
			case stNot:		stepStNot(); break;
			case stMove:	stepStMove(); break;
			}
		}
		private void stepStNot() {
			if(mStSub == 0){
				nextStSub();
			}
			else if(mStSub == 1){
			}
		}
		private void stepStMove() {
			if(mStSub == 0){
				nextStSub();
			}
			else if(mStSub == 1){
				if(mBMes.getSt() == MessageWindow.StateClosed){
					SetState(stNot);
					stepStNot();
				}
			}
		}
	}
}
