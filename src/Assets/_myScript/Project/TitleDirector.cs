/*
 * Runs the title screen. It fades in and lets the player toggle a two-position cursor and confirm,
 * then fades out and settles in StateStartGame or StateQuit for ScnTitle to act on. Tick updates
 * the title mover, cursor panel and fade before it dispatches on the state, and LateTick applies
 * their results.
 */
using UnityEngine;

namespace myGame {
	internal class TitleDirector : StateBase {
		/// <summary>
		/// StateIdle, StateStartGame and StateQuit all run stTitleCgWait, which only advances its
		/// sub-step once and then does nothing.
		/// </summary>
		public const int StateIdle = 0;
		public const int StateFadeIn = 1;
		public const int StateMenu = 2;
		public const int StateConfirm = 3;
		public const int StateStartGame = 4;		// ゲーム開始！
		public const int StateQuit = 5;			// ゲーム終了！
		
		GameObject titleObj;
		GameObject axisObj;
		GameObject fadeObj;

		public AudioSource cursorOnSound;
		public AudioSource cursorMoveSound;
		
		ObjectMover title = new ObjectMover ();
		PanelMover axis = new PanelMover ();
		FadeScreen fade = new FadeScreen ();

		public void Initialize () {
			// オブジェを引っ張ってくる
			titleObj = GameObject.Find ("TitleObj");
			title.Initialize (titleObj);
			
			axisObj = GameObject.Find ("AxisObj");
			axis.Initialize (axisObj);
			
			fadeObj = GameObject.Find ("FadeObj");
			fade.Setup (fadeObj);
			// The fade starts at StateShown, and stFadeIn fades it until it reports StateHidden
			// before the menu opens.
			fade.BeginFade (FadeScreen.StateShown, 30);
			
			cursorOnSound = GameObject.Find ("Se_curon").GetComponent<AudioSource> ();
			cursorMoveSound = GameObject.Find ("Se_cursel").GetComponent<AudioSource> ();
			
			setSt(StateFadeIn);
		}

		public void Tick (KeyInput mi) {
			title.UpdateState ();
			axis.UpdateState ();
			fade.UpdateFade ();
			
			switch (getSt ()) {
			case StateIdle:
				stTitleCgWait ();
				break;
			
			case StateFadeIn:
				stFadeIn (mi);
				break;
				
			case StateMenu:
				stMenuWait (mi);
				break;
				
			case StateConfirm:
				stGameStart ();
				break;
				
			case StateStartGame:
				stTitleCgWait ();
				break;
				
			case StateQuit:
				stTitleCgWait ();
				break;
			}
		}

		public void LateTick () {
			fade.ApplyFade();
			title.ApplyTransform ();
			axis.ApplyTransform ();
		}

		/// <summary>
		/// 待機中
		/// </summary>
		void stTitleCgWait () {
			if (mStSub == 0) {
				nextStSub ();
			} else if (mStSub == 1) {
			}
		}

		/// <summary>
		/// フェードイン処理
		/// </summary>
		void stFadeIn (KeyInput mi) {
			if (mStSub == 0) {
				fade.BeginFade (FadeScreen.StateFadingOut, 30);
				nextStSub ();
			} else if (mStSub == 1) {
				if (fade.getSt () == FadeScreen.StateHidden) {
					setSt (StateMenu);
					stMenuWait (mi);
				}
			}
		}

		/// <summary>
		/// メニュー選択中
		/// </summary>
		/// <param name="mi">Input.</param>
		void stMenuWait (KeyInput mi) {
			if (mStSub == 0) {
				// Entering the menu puts the cursor on StateMiddle, the start-game position.
				axis.setSt (PanelMover.StateMiddle);
				nextStSub ();
			} else if (mStSub == 1) {
				// カーソル移動処理
				if ((mi.IsPressed (mi.KeyUp)) || (mi.IsPressed (mi.KeyDown))) {
					if (axis.getSt () == PanelMover.StateMiddle) {
						axis.setSt (PanelMover.StateLow);
					} else {
						axis.setSt (PanelMover.StateMiddle);
					}

					// カーソル移動音SE
					cursorMoveSound.Play ();
				}
				
				// 決定
				if (mi.IsPressed (mi.KeyC)) {
					// Confirming only starts the fade-out; the choice is read from axis when that
					// fade finishes.
					setSt (StateConfirm);
					stGameStart ();
					cursorOnSound.Play ();
				}
			}
		}

		/// <summary>
		/// ゲーム開始
		/// </summary>
		void stGameStart () {
			if (mStSub == 0) {
				fade.BeginFade (FadeScreen.StateFadingIn, 30);
				nextStSub ();
			} else if (mStSub == 1) {
				if (fade.getSt () == FadeScreen.StateShown) {
					// StateMiddle starts the game, and any other cursor position quits.
					if (axis.getSt () == PanelMover.StateMiddle) {
						setSt (StateStartGame);
						stTitleCgWait ();
					} else {
						setSt (StateQuit);
						stTitleCgWait ();
					}
				}
			}
		}
	}
}
