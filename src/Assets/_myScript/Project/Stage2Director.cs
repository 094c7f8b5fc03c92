/*
 * Plays the fixed battle cutscene as a small script interpreter. Initialize finds the scene
 * objects and sounds, builds listStGameStart and starts the fade-in; Tick then lets gameEvent walk
 * the script, updates the fade, text, choice and wait controllers, and runs the handler of the
 * current top-level state. Entries whose Category is CategoryEvent pause the walk, which resumes
 * once that entry's Owner is no longer in stMove; other entries run back to back within one tick.
 * The top-level state goes StateRunning, StateWaiting, StateFinished after the end entry, and
 * finally StateIdle, which ScnStage2 watches to load the next scene.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace myGame {
	internal class Stage2Director : StateBase {
		/// <summary>
		/// Top-level states read by ScnStage2 through getSt; after Initialize, StateIdle is set
		/// only by stFadeOut once the closing fade reports StateShown.
		/// </summary>
		public const int StateIdle = 0;
		public const int StateRunning = 1;
		public const int StateWaiting = 2;
		public const int StateFinished = 3;

		// イベントの種類
		const int CODE_MES = 1;
		/// <summary>
		/// Matched against each entry's Code in gameEvent; a code that has no case there does
		/// nothing, but the entry still goes through the category check.
		/// </summary>
		const int CODE_SELECT = 2;
		const int CODE_WAIT = 4;
		const int CODE_BRANCH = 5;
		const int CODE_CALL = 6;
		const int CODE_CAMERA_TARGET = 7;
		const int CODE_CAMERA_POS = 8;
		const int CODE_CAMERA_POSTARGET = 9;
		const int CODE_WINDOW = 10;
		const int CODE_END = 11;
		const int CODE_MOVE = 12;
		const int CODE_SOUND = 13;

		/// <summary>
		/// Assigned in Initialize before listAdd runs, because listAdd passes their values at that
		/// moment to the PlaySoundEvent entries.
		/// </summary>
		public AudioSource DameSound;
		public AudioSource TameSound;
		public AudioSource HadouSound;
		
		// ここは変更の必要なし
		GameObject mainCamera;
		GameObject myCamera;
		/// <summary>
		/// The list being walked; BranchEvent and CallEvent entries replace it with another list.
		/// </summary>
		List<EventBase> listSub;
		/// <summary>
		/// Holds the Result of the paused entry's Owner, read when the walk resumes; BranchEvent
		/// uses it to pick its list.
		/// </summary>
		int msgSt;
		/// <summary>
		/// Index in listSub of the entry started last. -1 means nothing has started yet, and any
		/// value at or past Count stops the walk.
		/// </summary>
		int msgCase = -1;
		
		FadeScreen fade = new FadeScreen ();
		TextWindowController text = new TextWindowController ();
		SelectController button = new SelectController ();
		WaitController wait = new WaitController ();

		List<EventBase> listStGameStart = new List<EventBase> ();

		/// <summary>
		/// 戦闘シーンのイベントリストを作る
		/// </summary>
		void listAdd () {
			
			// ストーリー：戦闘シーン
			listStGameStart.Clear();
			// The list was cleared just above, so calling listAdd again rebuilds the script
			// instead of adding a second copy.
			listStGameStart.Add (new MoveEvent (new Vector3 (-3.466517f, -1.000128f, 9.287898f), new Vector3 (327.1324f, 154.8287f, 337.2383f)));
			listStGameStart.Add (new WaitEvent (wait, 60));
			listStGameStart.Add (new SwitchEvent (true));
			listStGameStart.Add (new PlaySoundEvent (DameSound));
			listStGameStart.Add (new TextEvent (text, "【あお】", "オラァ！"));
			listStGameStart.Add (new TextEvent (text, "【あか】", "ぐあああああああああああああああああ！"));
			// Ten rounds of six entries; with 6 entries before the loop and 20 after it, the list
			// holds 86 entries.
			for (int i = 0; i < 10; i++) {
				listStGameStart.Add (new MoveEvent (new Vector3 (61.7989f, 65.81503f, 10.48473f), new Vector3 (-11.33392f, -33.18385f, 16.12801f)));
				listStGameStart.Add (new PlaySoundEvent (DameSound));
				listStGameStart.Add (new TextEvent (text, "【あお】", "オラァ！"));
				listStGameStart.Add (new MoveEvent (new Vector3 (56.29395f, 66.60703f, 11.62074f), new Vector3 (355.1144f, 49.81635f, 344.3161f)));
				listStGameStart.Add (new PlaySoundEvent (DameSound));
				listStGameStart.Add (new TextEvent (text, "【あお】", "オラァ！"));
			}
			listStGameStart.Add (new MoveEvent (new Vector3 (-58.90995f, 12.01799f, -3.444236f), new Vector3 (25.34673f, 40.46209f, 20.52858f)));
			listStGameStart.Add (new TextEvent (text, "【あお】", "せーの！"));
			listStGameStart.Add (new WaitEvent (wait, 20));
			listStGameStart.Add (new MoveEvent (new Vector3 (-37.2986f, 12.77476f, -58.53461f), new Vector3 (25.34673f, 40.46209f, 20.52858f)));
			listStGameStart.Add (new PlaySoundEvent (DameSound));
			listStGameStart.Add (new TextEvent (text, "【あお】", "ホラァ！"));
			listStGameStart.Add (new TextEvent (text, "【あか】", "ぐあああああああああああああああああ！"));
			listStGameStart.Add (new MoveEvent (new Vector3 (-25.10968f, 70.84225f, 54.75618f), new Vector3 (90f, 0f, 0f)));
			listStGameStart.Add (new TextEvent (text, "【あお】", "とどめだ！"));
			listStGameStart.Add (new PlaySoundEvent (TameSound));
			listStGameStart.Add (new TextEvent (text, "【あお】", "かーーーーーーーーーーーー！"));
			listStGameStart.Add (new TextEvent (text, "【あお】", "○ーーーーーーーーーーーー！"));
			listStGameStart.Add (new TextEvent (text, "【あお】", "はーーーーーーーーーーーー！"));
			listStGameStart.Add (new TextEvent (text, "【あお】", "○ーーーーーーーーーーーー！"));
			listStGameStart.Add (new MoveEvent (new Vector3 (59.71833f, 2.825378f, 54.48517f), new Vector3 (270f, 180f, 0f)));
			listStGameStart.Add (new PlaySoundEvent (HadouSound));
			listStGameStart.Add (new TextEvent (text, "【あお】", "はーーーーーーーーーーーー！"));
			listStGameStart.Add (new TextEvent (text, "【あか】", "ぎゃあああああああああああああああああ！"));
			listStGameStart.Add (new SwitchEvent (false));
			// Only this entry moves the director to StateFinished; without it the walk stops at
			// the end of the list and the state stays StateWaiting.
			listStGameStart.Add (new EndEvent ());
		}

		/// <summary>
		/// オブジェクト関連の初期化
		/// </summary>
		public void Initialize() {
			fade.Setup(GameObject.Find("FadeObj"));
			// The fade starts at StateShown; stFadeIn later fades away from it until the fade
			// reports StateHidden.
			fade.BeginFade (FadeScreen.StateShown, 30);
			mainCamera = GameObject.Find ("Main Camera");
			myCamera = GameObject.Find ("TargetCamera");
			
			text.Initialize();
			button.Initialize();
			wait.Stop();

			// GameObject.Find returns null for a missing name, so these sound objects must exist
			// in the scene or GetComponent throws.
			DameSound = GameObject.Find ("Se_dame").GetComponent<AudioSource> ();
			TameSound = GameObject.Find ("Se_tame").GetComponent<AudioSource> ();
			HadouSound = GameObject.Find ("Se_hadou").GetComponent<AudioSource> ();
			
			// 毎フレしたリストの作り直しを防止する
			listAdd ();
			// msgCase still holds -1 from its initializer, so the first gameEvent call starts at
			// index 0 of this list.
			listSub = listStGameStart;
			
			// 最後にオブジェクトの初期化が終わったらフェードイン開始
			setSt (StateRunning);
		}

		/// <summary>
		/// ゲームのイベント管理
		/// </summary>
		void gameEvent (KeyInput inputObj) {
			// Once the end entry sets msgCase to 999999, or once the list runs out, every later
			// call returns here.
			if (msgCase >= listSub.Count) {
				return;
			}

			// Skipped while msgCase is -1; otherwise the walk waits here until the paused entry's
			// Owner leaves stMove.
			if (msgCase >= 0) {
				EventBase nowObj = listSub [msgCase];
				if (nowObj.Owner.getSt () == EventStateBase.stMove) {
					return;
				}

				// イベント処理用で使いたかったのでここで変数代入
				msgSt = nowObj.Owner.Result;
			}

			// Advances to the entry after the paused one, or to index 0 when starting.
			msgCase++;
			while (msgCase < listSub.Count) {
				// 現在実行中のイベントのオブジェクト
				EventBase nowEve = listSub [msgCase];
				switch(nowEve.Code) {
				case CODE_MES: {
					 // メッセージ
					TextEvent mesObj = (TextEvent)nowEve;
					// Owner is cast to TextWindowController, so a TextEvent built with any other
					// owner type throws InvalidCastException here.
					TextWindowController textSub = (TextWindowController)nowEve.Owner;
					
					textSub.ShowMessage(mesObj.Speaker, mesObj.Text);
					break;
				}

				case CODE_SELECT: {
					// 選択肢
					ChoiceEvent selObj = (ChoiceEvent)nowEve;
					SelectController selSub = (SelectController)nowEve.Owner;
					selSub.ShowOptions(selObj.OptionCount, selObj.Message);
					break;
				}

				case CODE_WAIT: {
					WaitEvent waitObj = (WaitEvent)nowEve;
					// Starts the shared wait controller rather than going through the entry's
					// Owner.
					wait.StartWait(waitObj.Frames);
					break;
				}
					
				case CODE_BRANCH: {
					BranchEvent branchObj = (BranchEvent)nowEve;
					// A msgSt of 1, 2 or 3 picks the then, else or default list. Any other value
					// leaves listSub unchanged, so the -1 below restarts the current list from its
					// first entry.
					switch(msgSt) {
					case 1:
						this.listSub = branchObj.ThenCommands;
						break;
						
					case 2:
						this.listSub = branchObj.ElseCommands;
						break;
						
					case 3:
						this.listSub = branchObj.DefaultCommands;
						break;
					}
					// The next msgCase++ brings -1 to index 0 of the new list. That increment is
					// either the one at the end of the loop or, if this entry pauses, the one on
					// the next call.
					msgCase = -1;	// 即座に反映したいのでここで-1代入
					break;
				}
					
				case CODE_CALL: {
					CallEvent callObj = (CallEvent)nowEve;
					// The current list is replaced, not stacked, so control does not come back to
					// the entry after this one unless the called list leads back to it.
					listSub = callObj.Commands;
					msgCase = -1;	// 即座に反映したいのでここで-1代入
					break;
				}
					
				case CODE_CAMERA_TARGET: {
					// カメラの向きを制御
					LabelEvent camObj = (LabelEvent)nowEve;
					// FindChild looks the name up under TargetCamera's transform; an unknown name
					// gives null, and the .gameObject access then throws.
					GameObject tarObj = myCamera.transform.FindChild(camObj.TargetName).gameObject;
					mainCamera.transform.LookAt(tarObj.transform.position);
					break;
				}
					
				case CODE_CAMERA_POS: {
					// カメラの座標を制御
					GotoEvent camObj = (GotoEvent)nowEve;
					GameObject posObj = myCamera.transform.FindChild(camObj.PositionName).gameObject;
					mainCamera.transform.position = posObj.transform.position;
					break;
				}
					
				case CODE_CAMERA_POSTARGET: {
					// カメラの座標を制御
					AssignEvent camObj = (AssignEvent)nowEve;
					GameObject posObj = myCamera.transform.FindChild(camObj.PositionName).gameObject;
					mainCamera.transform.position = posObj.transform.position;

					// Position is set before LookAt because LookAt turns the camera from wherever
					// it stands at that moment.
					GameObject tarObj = myCamera.transform.FindChild(camObj.TargetName).gameObject;
					mainCamera.transform.LookAt(tarObj.transform.position);
					break;
				}
				
				case CODE_WINDOW: {
					// テキストウィンドウの表示切替
					SwitchEvent winObj = (SwitchEvent)nowEve;
					text.SetVisible(winObj.Enabled);
					break;
				}
					
				case CODE_END: {
					// stFadeOut is called here and again from Tick's StateFinished case, which
					// runs later in this same tick.
					setSt (StateFinished);
					stFadeOut();
					// 999999 is beyond any list's Count, so the guard at the top of gameEvent ends
					// every later call.
					msgCase = 999999;
					return;
				}

				case CODE_MOVE: {
					// カメラの座標と向きを直接指定
					MoveEvent moveObj = (MoveEvent)nowEve;
					// Rotation holds Euler angles in degrees, as Quaternion.Euler expects.
					mainCamera.transform.rotation = Quaternion.Euler(moveObj.Rotation);
					mainCamera.transform.position = moveObj.Position;
					break;
				}

				case CODE_SOUND: {
					// 効果音を鳴らす
					PlaySoundEvent soundObj = (PlaySoundEvent)nowEve;
					soundObj.Sound.Play();
					break;
				}
					
				}	// end switch
				// Only CategoryEvent entries stop the loop, and msgCase stays on them so the next
				// call can check their Owner.
				if (nowEve.Category == EventBase.CategoryEvent) {
					// イベントごとで命令を抜けるかどうか設定できる
					break;
				}
				msgCase++;
			}	// end while
		}

		/// <summary>
		/// 毎フレームの更新処理
		/// </summary>
		/// <param name="inputObj">Input.</param>
		public void Tick (KeyInput inputObj) {
			// gameEvent runs in every top-level state, so the script starts during the fade-in. It
			// runs before the controller updates, so anything it starts is updated in the same
			// tick.
			gameEvent (inputObj);
			fade.UpdateFade ();
			text.UpdateWithInput (inputObj);
			button.UpdateWithInput (inputObj);
			wait.UpdateState ();
			
			switch (getSt ()) {
			case StateIdle:
				stTitleWait ();
				break;
				
			case StateRunning:
				stFadeIn ();
				break;
				
			case StateWaiting:
				stMessage ();
				break;
				
			case StateFinished:
				stFadeOut ();
				break;
			}
		}

		/// <summary>
		/// 描画の反映を担当
		/// </summary>
		public void LateTick() {
			fade.ApplyFade ();
			button.ApplyCursorPosition ();
		}

		/// <summary>
		/// タイトル待ち表示.
		/// </summary>
		void stTitleWait() {
			// Advances the sub-step once and then rests; StateIdle is the final state.
			if (mStSub == 0) {
				nextStSub();
			}
			else if(mStSub == 1) {
				;	// なにもしない
			}
		}

		/// <summary>
		/// フェードイン処理.
		/// </summary>
		void stFadeIn() {
			// Sub-step 0 starts the fade toward StateFadingOut; sub-step 1 polls until the fade
			// reports StateHidden, then hands over to StateWaiting.
			if (mStSub == 0) {
				fade.BeginFade(FadeScreen.StateFadingOut, 30);
				nextStSub();
			}
			else if(mStSub == 1) {
				
				if (fade.getSt () == FadeScreen.StateHidden) {
					// stMessage is called at once so the new state does its first sub-step in this
					// tick.
					setSt(StateWaiting);
					stMessage();
				}
			}
		}

		/// <summary>
		/// 文章表示の担当.
		/// </summary>
		void stMessage() {
			// Does nothing after its first sub-step; the script moves forward only through
			// gameEvent in Tick.
			if (mStSub == 0) {
				nextStSub();
			}
			else if(mStSub == 1) {
				;	// なにもしない
			}
		}

		/// <summary>
		/// フェードアウト処理.
		/// </summary>
		void stFadeOut() {
			// Mirrors stFadeIn: it fades toward StateFadingIn, waits for StateShown, then settles
			// in StateIdle.
			if (mStSub == 0) {
				fade.BeginFade(FadeScreen.StateFadingIn, 30);
				nextStSub();
			}
			else if(mStSub == 1) {

				if (fade.getSt () == FadeScreen.StateShown) {
					setSt(StateIdle);
					stTitleWait();
				}
			}
		}
	}
}
