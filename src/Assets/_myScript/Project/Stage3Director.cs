/*
 * Plays the ending conversation followed by a menu of extra topics, using the same script walk as
 * the battle stage. listAdd builds five lists. listStGameStart runs the opening talk and calls
 * listMenu. listMenu shows a three-way choice and branches to listStg, listBranch or listReturn.
 * The first two call listMenu again, so the menu repeats until listReturn reaches the EndEvent.
 * Tick walks the script through gameEvent, updates fade, text, choice, wait and the two character
 * actors, then runs the current top-level state; LateTick applies fade, cursor and actor
 * transforms. StateIdle after the closing fade is what ScnStage3 watches to return to Title.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace myGame {
	internal class Stage3Director : StateBase {
		/// <summary>
		/// Top-level states; after Initialize, StateIdle is set only by stFadeOut once the closing
		/// fade reports StateShown.
		/// </summary>
		public const int StateIdle = 0;
		public const int StateRunning = 1;
		public const int StateWaiting = 2;
		public const int StateFinished = 3;

		// イベントの種類
		const int CODE_MES = 1;
		/// <summary>
		/// Matched against each entry's Code in gameEvent; a code that has no case there does
		/// nothing apart from the category check.
		/// </summary>
		const int CODE_SELECT = 2;
		const int CODE_JUMP = 3;
		const int CODE_WAIT = 4;
		const int CODE_BRANCH = 5;
		const int CODE_CALL = 6;
		const int CODE_CAMERA_TARGET = 7;
		const int CODE_CAMERA_POS = 8;
		const int CODE_CAMERA_POSTARGET = 9;
		const int CODE_WINDOW = 10;
		const int CODE_END = 11;
		
		// ここは変更の必要なし
		GameObject mainCamera;
		GameObject myCamera;
		/// <summary>
		/// The list currently walked; it starts as listStGameStart and is swapped by BranchEvent
		/// and CallEvent entries.
		/// </summary>
		List<EventBase> listSub;
		/// <summary>
		/// Result of the paused entry's Owner, read when the walk resumes, and the value
		/// BranchEvent switches on.
		/// </summary>
		int msgSt;
		/// <summary>
		/// Position in listSub of the entry started last; -1 is before the first entry, and any
		/// value at or past Count ends the walk.
		/// </summary>
		int msgCase = -1;
		
		FadeScreen fade = new FadeScreen ();
		TextWindowController text = new TextWindowController ();
		SelectController button = new SelectController ();
		/// <summary>
		/// aka and aoo are the actors that JumpEvent entries address as character 1 and 2.
		/// </summary>
		CharacterActor aka = new CharacterActor();
		CharacterActor aoo = new CharacterActor();
		WaitController wait = new WaitController ();

		List<EventBase> listStGameStart = new List<EventBase> ();
		List<EventBase> listMenu = new List<EventBase> ();
		List<EventBase> listStg = new List<EventBase> ();
		List<EventBase> listBranch = new List<EventBase> ();
		List<EventBase> listReturn = new List<EventBase> ();

		/// <summary>
		/// リストをたくさん作って、今実行しているリストを切り替える形にする
		/// </summary>
		void listAdd () {
			
			// ストーリー：エンディング
			listStGameStart.Clear();
			
			{
				// listAll is only a short alias for the list being filled in each block.
				List<EventBase> listAll = listStGameStart;
				listAll.Add(new AssignEvent("tukueAll", "defPos"));
				listAll.Add(new WaitEvent(wait, 60));
				listAll.Add(new SwitchEvent(true));
				listAll.Add(new TextEvent(text, "【あか】", "ぎゃああああああああああ！"));
				listAll.Add(new TextEvent(text, "【あか】", "って俺、死んだの？"));
				listAll.Add(new TextEvent(text, "【あお】", "回想ですよ回想"));
				listAll.Add(new TextEvent(text, "【あか】", "超痛かったよ・・・"));
				listAll.Add(new TextEvent(text, "【あお】", "回想ですよ回想"));
				listAll.Add(new TextEvent(text, "【あか】", "・・・"));
				listAll.Add(new TextEvent(text, "【あか】", "まあ、発想次第で割となんでもできるようになってると思われるので"));
				listAll.Add(new TextEvent(text, "【あお】", "色々作ってみてくださいね"));
				listAll.Add(new TextEvent(text, "【あお】", "作者はエロゲを作ってくれる人が増えるとうれしいらしいです"));
				listAll.Add(new TextEvent(text, "【あか】", "うむ、重要な要素だ"));
				listAll.Add(new TextEvent(text, "【あお】", "それじゃ、みなさん\nまた、どこかでお会いしましょう"));
				listAll.Add(new TextEvent(text, "【あか】", "うむ、さらばだ"));
				listAll.Add(new TextEvent(text, "【あお】", "あ、すっかり忘れていましたが\n作者が言っておきたいことが２～３あるようです"));
				listAll.Add(new TextEvent(text, "【あか】", "まあ、適当に流しておけ"));
				listAll.Add(new WaitEvent(wait, 60));
				// Ends the opening by switching the walk to listMenu; nothing returns to this list
				// later.
				listAll.Add(new CallEvent(listMenu));
			}
			
			{
				// 追記要素を選ばせる
				List<EventBase> listAll = listMenu;
				// The window is hidden and the camera reset every time the menu list starts,
				// including after each topic ends.
				listAll.Add (new SwitchEvent (false));
				listAll.Add (new AssignEvent ("tukueAll", "defPos"));
				// When the walk resumes, the Result of the choice's owner becomes msgSt, and the
				// BranchEvent after it maps 1, 2 and 3 to listStg, listBranch and listReturn. The
				// selection reaches the branch only if the ChoiceEvent is the entry that paused
				// the walk.
				listAll.Add (new ChoiceEvent (button, 3, "追記要素をみる？\nSTGについて\n分岐について\nもう帰る"));
				listAll.Add (new BranchEvent (listStg, listBranch, listReturn));
			}
			
			{
				// STGについて
				List<EventBase> listAll = listStg;
				listAll.Add (new SwitchEvent (true));
				listAll.Add (new AssignEvent ("akaPos", "stAkaPos"));
				listAll.Add (new TextEvent (text, "【あか】", "はじめにSTGを作るんじゃねぇ"));
				listAll.Add (new TextEvent (text, "【あか】", "人間ってのは過去の成功体験をどうしてもなぞっちまう悲しい生物なのよ"));
				listAll.Add (new TextEvent (text, "【あか】", "はじめにSTGを作成して\nかつその枠から出ることができない人間はPGとして・・・死ぬ"));
				listAll.Add (new AssignEvent ("tukueAll", "defPos"));
				listAll.Add (new TextEvent (text, "【あお】", "そ、そこまで・・・"));
				listAll.Add (new TextEvent (text, "【あか】", "さらに自分でできる範囲ばかりに執着すると"));
				listAll.Add (new TextEvent (text, "【あか】", "STGばかり作るorSTGしか作れない人間が生まれる"));
				listAll.Add (new TextEvent (text, "【あお】", "なんでSTGかというと？"));
				listAll.Add (new TextEvent (text, "【あか】", "STGは他のゲームと違う"));
				listAll.Add (new TextEvent (text, "【あか】", "ゲームのオブジェクト同士の接触時の処理が全部いっしょだからな"));
				listAll.Add (new TextEvent (text, "【あお】", "つまり、簡単なんですね"));
				listAll.Add (new TextEvent (text, "【あか】", "そうだ、簡単すぎる"));
				listAll.Add (new TextEvent (text, "【あお】", "はじめの教材にSTGはよくないのかもしんないですね"));
				listAll.Add (new TextEvent (text, "【あか】", "そうだね"));
				listAll.Add (new TextEvent (text, "【あか】", "オブジェクトごとのステータスもなにもかもすべてのゲームオブジェクトを"));
				listAll.Add (new TextEvent (text, "【あか】", "共通化できてしまえるようにみえる"));
				listAll.Add (new TextEvent (text, "【あか】", "だが、これができるのはSTGだけだ"));
				listAll.Add (new TextEvent (text, "【あか】", "STGを作って楽しかった思い出はごみ箱にでもぶちこんでおけ"));
				listAll.Add (new TextEvent (text, "【あか】", "今後の活動の害にしかならない"));
				listAll.Add (new TextEvent (text, "【あか】", "実は・・・はじめのアクションゲーム製作で作ったアクションゲームも"));
				listAll.Add (new TextEvent (text, "【あか】", "このSTGと同じようになんでも共通化できそうな仕組みになっちゃって\nやばいかなー？ってちょっと思ってる"));
				listAll.Add (new TextEvent (text, "【あか】", "なのでアクションゲーム製作入門を買ってくれた人には悪いが"));
				listAll.Add (new TextEvent (text, "【あか】", "それをみてゲームオブジェクトをすべて共通化できる\nなんて思ってしまった人は"));
				listAll.Add (new TextEvent (text, "【あか】", "かなり危険なのでその方向で進めちゃってる人は\nいまこの時点で止めちゃってほしい"));
				// Calling listMenu restarts the menu from its first entry, so a topic can be
				// picked again.
				listAll.Add (new CallEvent (listMenu));
			}
			
			{
				// 分岐について
				List<EventBase> listAll = listBranch;
				listAll.Add (new SwitchEvent (true));
				listAll.Add (new AssignEvent ("akaPos", "stAkaPos"));
				listAll.Add (new TextEvent (text, "【あか】", "気軽に分岐なんか作るんじゃねぇ"));
				listAll.Add (new TextEvent (text, "【あか】", "よくゲームなんか作ったこともないバカの考える"));
				listAll.Add (new TextEvent (text, "【あか】", "世界を救うor世界を滅ぼす的なやたらとなんでもできちゃうゲームだが"));
				listAll.Add (new TextEvent (text, "【あか】", "このたった１つの選択肢ですら世界を救うゲームと世界を滅ぼすゲームの"));
				listAll.Add (new TextEvent (text, "【あか】", "１つのゲームに２つのゲームをつけて売ったらユーザは喜びますよ"));
				listAll.Add (new TextEvent (text, "【あか】", "って言ってるに過ぎない"));
				listAll.Add (new TextEvent (text, "【あか】", "そりゃ、本来１つしかついてこないゲームに２つついてくるんだから"));
				listAll.Add (new TextEvent (text, "【あか】", "お得だろうよ"));
				listAll.Add (new TextEvent (text, "【あか】", "でもそれは結局お金かければ売れるって言ってるにすぎないわけで"));
				listAll.Add (new TextEvent (text, "【あか】", "よくある大作志向となにも変わらないわけよ"));
				listAll.Add (new TextEvent (text, "【あか】", "たくさん分岐を増やすってのはたくさんお金と時間をかけるってことと"));
				listAll.Add (new TextEvent (text, "【あか】", "まったく同じことなのよ"));
				listAll.Add (new TextEvent (text, "【あか】", "たくさん分岐を増やすことがたくさんお金と時間をかける行為であるなら"));
				listAll.Add (new TextEvent (text, "【あか】", "たくさん分岐を増やせるシステムを作ることってのは"));
				listAll.Add (new TextEvent (text, "【あか】", "たくさんお金と時間をつぎ込めるシステムを作ることに他ならない"));
				listAll.Add (new TextEvent (text, "【あか】", "そんなゲームを作ろうとしてるのか？\nそんな金や時間はあるのか？"));
				listAll.Add (new TextEvent (text, "【あか】", "自分のやっていることは本来の目的からはずれていないか？"));
				listAll.Add (new TextEvent (text, "【あか】", "自分はいつまでになにをやらなければならないのか？"));
				listAll.Add (new TextEvent (text, "【あか】", "この辺はいつも忘れてほしくないんだよね"));
				listAll.Add (new TextEvent (text, "【あか】", "作者は頻繁にこれを忘れてしまっていたがために"));
				listAll.Add (new TextEvent (text, "【あか】", "かなりの時間を無駄にしてしまったと思う"));
				listAll.Add (new TextEvent (text, "【あか】", "この教材を買ってくれた人にはそんな無駄な時間は過ごしてほしくない"));
				listAll.Add (new TextEvent (text, "【あか】", "常に目的と自分のやるべきことを確認しながら"));
				listAll.Add (new TextEvent (text, "【あか】", "前へ進んでほしいと思う"));
				listAll.Add (new CallEvent (listMenu));
			}
			
			{
				// もう帰る
				List<EventBase> listAll = listReturn;
				listAll.Add (new SwitchEvent (true));
				listAll.Add (new TextEvent (text, "【あか】", "またねー"));
				listAll.Add (new TextEvent (text, "【あお】", "またねー"));
				listAll.Add (new SwitchEvent (false));
				// This is the only EndEvent in the five lists, so reaching listReturn is the only
				// way the script finishes and the scene moves on.
				listAll.Add (new EndEvent ());
			}
		}

		/// <summary>
		/// オブジェクト関連の初期化
		/// </summary>
		public void Initialize() {
			fade.Setup(GameObject.Find("FadeObj"));
			fade.BeginFade (FadeScreen.StateShown, 30);
			mainCamera = GameObject.Find ("Main Camera");
			myCamera = GameObject.Find ("TargetCamera");
			
			text.Initialize();
			button.Initialize();
			wait.Stop();

			GameObject akaObj = GameObject.Find("AkaObj");
			// AkaObj and AooObj must exist, since their transforms are read here at once; each
			// actor starts at its object's current position.
			aka.Initialize(akaObj, akaObj.transform.position, new Vector3(-1,0,1));

			GameObject aooObj = GameObject.Find("AooObj");
			aoo.Initialize(aooObj, aooObj.transform.position, new Vector3(1,0,1));
			
			// 毎フレしたリストの作り直しを防止する
			listAdd ();
			// msgCase still holds -1 from its initializer, so the first gameEvent call begins at
			// index 0 of listStGameStart.
			listSub = listStGameStart;
			
			// 最後にオブジェクトの初期化が終わったらフェードイン開始
			setSt (StateRunning);
		}

		/// <summary>
		/// ゲームのイベント管理
		/// </summary>
		void gameEvent (KeyInput inputObj) {
			// After the EndEvent sets msgCase to 999999, or after a list runs out without a call
			// or branch, every later call stops here.
			if (msgCase >= listSub.Count) {
				return;
			}
			
			// Skipped at -1; otherwise the walk waits until the paused entry's Owner is no longer
			// in stMove, then records its Result.
			if (msgCase >= 0) {
				EventBase nowObj = listSub [msgCase];
				if (nowObj.Owner.getSt () == EventStateBase.stMove) {
					return;
				}
				
				// イベント処理用で使いたかったのでここで変数代入
				msgSt = nowObj.Owner.Result;
			}

			// Moves past the paused entry, or to index 0 when a list starts.
			msgCase++;
			while (msgCase < listSub.Count) {
				// 現在実行中のイベントのオブジェクト
				EventBase nowEve = listSub [msgCase];
				switch(nowEve.Code) {
				case CODE_MES: {
					 // メッセージ
					TextEvent mesObj = (TextEvent)nowEve;
					// The cast requires that the TextEvent was built with a TextWindowController
					// as its owner; any other type throws InvalidCastException.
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

				case CODE_JUMP: {
					// キャラクターの状態を変える
					JumpEvent jumpObj = (JumpEvent)nowEve;
					// Character 1 is aka and 2 is aoo; any other value changes neither actor.
					switch(jumpObj.Character) {
					case 1:
						aka.setSt(jumpObj.State);
						break;

					case 2:
						aoo.setSt(jumpObj.State);
						break;
					}
					break;
				}

				case CODE_WAIT: {
					WaitEvent waitObj = (WaitEvent)nowEve;
					// Uses the shared wait controller directly, not the entry's Owner.
					wait.StartWait(waitObj.Frames);
					break;
				}
					
				case CODE_BRANCH: {
					BranchEvent branchObj = (BranchEvent)nowEve;
					// msgSt values 1, 2 and 3 choose the then, else and default lists; any other
					// value keeps listSub, so the -1 below restarts the same list, here the menu.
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
					// The following msgCase++, at the loop end or on the next call if this entry
					// pauses, turns -1 into index 0 of the chosen list.
					msgCase = -1;	// 即座に反映したいのでここで-1代入
					break;
				}
					
				case CODE_CALL: {
					CallEvent callObj = (CallEvent)nowEve;
					// The list is replaced, not stacked; the topic lists come back to the menu
					// only because they end with their own CallEvent.
					listSub = callObj.Commands;
					msgCase = -1;	// 即座に反映したいのでここで-1代入
					break;
				}
					
				case CODE_CAMERA_TARGET: {
					// カメラの向きを制御
					LabelEvent camObj = (LabelEvent)nowEve;
					// An unknown name makes FindChild return null, and the .gameObject access then
					// throws.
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

					// The camera is moved before LookAt because LookAt aims from the current
					// position.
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
					// stFadeOut runs here and again from Tick's StateFinished case later in this
					// same tick.
					setSt (StateFinished);
					stFadeOut();
					// Any value at or past Count works; 999999 exceeds every list here, so later
					// calls return at the first guard.
					msgCase = 999999;
					return;
				}
					
				}	// end switch
				// Only CategoryEvent entries stop the loop, and msgCase stays on them so the next
				// call can poll their Owner.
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
			// The script walk runs in every top-level state, so the opening entries start while
			// the fade-in is still running.
			gameEvent (inputObj);
			fade.UpdateFade ();
			text.UpdateWithInput (inputObj);
			button.UpdateWithInput (inputObj);
			wait.UpdateState ();
			// Actor state is updated each tick here, and their transforms are applied in LateTick
			// after all updates.
			aka.UpdateState ();
			aoo.UpdateState ();
			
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
			// Applied after Tick so the actors are placed from the state that this tick's updates
			// produced.
			aka.UpdateTransform();
			aoo.UpdateTransform();
		}

		/// <summary>
		/// タイトル待ち表示.
		/// </summary>
		void stTitleWait() {
			// Advances its sub-step once and then rests in StateIdle, the state ScnStage3 waits
			// for.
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
			// Sub-step 0 starts the fade toward StateFadingOut; sub-step 1 polls for StateHidden
			// before moving to StateWaiting.
			if (mStSub == 0) {
				fade.BeginFade(FadeScreen.StateFadingOut, 30);
				nextStSub();
			}
			else if(mStSub == 1) {
				
				if (fade.getSt () == FadeScreen.StateHidden) {
					// stMessage is called immediately so the new state does its first sub-step in
					// this tick.
					setSt(StateWaiting);
					stMessage();
				}
			}
		}

		/// <summary>
		/// 文章表示の担当.
		/// </summary>
		void stMessage() {
			// Idles after its first sub-step; the conversation moves forward only through
			// gameEvent.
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
			// Fades toward StateFadingIn, waits until the fade reports StateShown, then settles in
			// StateIdle.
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
