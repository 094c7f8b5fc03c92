using System.Collections.Generic;
using myGame;
using UnityEngine;
using Xunit;

public class PartTests
{
	readonly KeyInput input = new KeyInput();

	public PartTests() {
		GameObject.ClearScene();
		input.ClearKeys();
	}

	/// <summary>Reads these keys as the ones held for the next frame.</summary>
	void Hold(params KeyCode[] keys) {
		// Clearing first makes the set hold exactly these keys, because UnionWith alone would keep
		// the keys of the frame before.
		Input.heldKeys.Clear();
		Input.heldKeys.UnionWith(keys);
		input.ReadKeys();
	}

	[Fact]
	public void KeyInputReadsAPressOnlyOnTheFirstFrameHeld() {
		// A press counts only on the first frame a key is held, and a release only on the first
		// frame after it is let go.
		Hold(KeyCode.C);
		Assert.True(input.IsPressed(input.KeyC));
		Assert.True(input.IsHeld(input.KeyC));
		Hold(KeyCode.C);
		Assert.False(input.IsPressed(input.KeyC));
		Assert.True(input.IsHeld(input.KeyC));
		Assert.False(input.IsReleased(input.KeyC));
		Hold();
		Assert.True(input.IsReleased(input.KeyC));
		Assert.False(input.IsHeld(input.KeyC));
		Hold();
		Assert.False(input.IsReleased(input.KeyC));
		Hold(KeyCode.LeftArrow);
		Assert.True(input.IsHeld(input.KeyLeft));
		Assert.False(input.IsHeld(input.KeyRight));
	}

	[Fact]
	public void MessageWindowTypesCompletesAndCloses() {
		TextWindowController window = new TextWindowController();
		window.Initialize();
		TextMesh text = (TextMesh)Play.Find("MadoObj", "MadoText").GetComponent("TextMesh");
		AudioSource closeSound = GameObject.Find("Se_cursel").GetComponent<AudioSource>();
		void Step(params KeyCode[] keys) {
			Hold(keys);
			window.UpdateWithInput(input);
		}

		window.ShowMessage("【あか】", "あいうえお");
		// Two frames in, one character shows, then one more each frame; holding C shows the rest
		// at once.
		Step();
		Step();
		Assert.Equal("【あか】\r\nあ", text.text);
		Step();
		Assert.Equal("【あか】\r\nあい", text.text);
		Step(KeyCode.C);
		Assert.Equal("【あか】\r\nあいうえお", text.text);
		// A finished message waits in stMove until C, which plays Se_cursel once and closes it.
		Step();
		Assert.Equal(EventStateBase.stMove, window.getSt());
		Step(KeyCode.C);
		Assert.Equal(1, closeSound.playCount);
		Assert.Equal(EventStateBase.stNot, window.getSt());
	}

	[Fact]
	public void ChoiceWindowWrapsTheCursorAndGivesTheChoice() {
		SelectController select = new SelectController();
		select.Initialize();
		GameObject cursor = Play.Find("MadoSlObj", "MadoCrslObj");
		// Each key is let go for a frame and then held, so it is read as a fresh press.
		float CursorAfter(KeyCode key) {
			Hold();
			select.UpdateWithInput(input);
			Hold(key);
			select.UpdateWithInput(input);
			select.ApplyCursorPosition();
			return cursor.transform.localPosition.y;
		}

		// The three choices' cursor heights are -0.43, -0.66 and -0.9; the cursor stays hidden
		// until the first C, and Up from the first choice wraps to the last.
		select.ShowOptions(3, "?\na\nb\nc");
		Hold();
		select.UpdateWithInput(input);
		Assert.False(cursor.active);
		Assert.Equal(-0.43f, CursorAfter(KeyCode.C));
		Assert.True(cursor.active);
		Assert.Equal(-0.9f, CursorAfter(KeyCode.UpArrow));
		Assert.Equal(-0.43f, CursorAfter(KeyCode.DownArrow));
		Assert.Equal(-0.66f, CursorAfter(KeyCode.DownArrow));
		CursorAfter(KeyCode.C);
		// The 100-frame bound turns a window that never leaves stMove into a failure instead of a
		// hang.
		for (int frame = 0; select.getSt() == EventStateBase.stMove; frame++) {
			Assert.True(frame < 100);
			select.UpdateWithInput(input);
		}
		// With the cursor on the second choice, the result is 2.
		Assert.Equal(2, select.Result);
	}

	[Fact]
	public void FadeScreenRunsEachWayOverItsCount() {
		FadeScreen fade = new FadeScreen();
		fade.Setup(GameObject.Find("FadeObj"));
		List<float> Run(int state) {
			List<float> alphas = new List<float>();
			fade.BeginFade(state, 4);
			do {
				fade.UpdateFade();
				alphas.Add(fade.GetAlpha());
			} while (fade.getSt() == state);
			return alphas;
		}

		// With a count of 4, the alpha holds its start for two updates, then moves by 1/4 per
		// update, and the state changes on the update that reaches the end.
		Assert.Equal(new[] { 1f, 1f, 0.75f, 0.5f, 0.25f, 0f }, Run(FadeScreen.StateFadingOut));
		Assert.Equal(FadeScreen.StateHidden, fade.getSt());
		Assert.Equal(new[] { 0f, 0f, 0.25f, 0.5f, 0.75f, 1f }, Run(FadeScreen.StateFadingIn));
		Assert.Equal(FadeScreen.StateShown, fade.getSt());
	}

	[Fact]
	public void MapLinearFollowsTheLineAndHoldsOnANarrowRange() {
		// 4 is 0.4 of the way from 0 to 10, and 0.4 of the way from 1 to 0 is 0.6; a range of zero
		// width gives the output's start, 5.
		Assert.Equal(0.6f, MyMath.MapLinear(0, 10, 1, 0, 4));
		Assert.Equal(5f, MyMath.MapLinear(2, 2, 5, 9, 7));
	}
}
