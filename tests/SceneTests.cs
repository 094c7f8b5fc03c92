/*
 * Runs each scene the way the example runs it, loading it with Program.Load and stepping it with
 * Program.Frame. Each test checks where the scene ends up: the level it requests, the text it
 * shows, the sounds it plays, the camera, and the fade. Play.Until fails after 3000 frames, and
 * each frame lasts at least 17 ms.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneTests
{
	static TextMesh Text(string window) {
		return (TextMesh)Play.Find(window, "MadoText").GetComponent("TextMesh");
	}

	[Fact]
	public void MakerSlidesTheLogoInThenFadesToTheTitle() {
		Program.Load("Maker");
		GameObject maker = GameObject.Find("MakerObj");
		// Load clears the scene, so objects are looked up after Load; an object found before it
		// would no longer be the one the script changes.
		GameObject fade = Play.Find("FadeObj", "fadepos/fade");

		Play.Until(() => Play.Level == "Title");

		// The logo ends at x 0, and the fade fully covers the screen when the Title level is
		// requested.
		Assert.Equal(0, maker.transform.position.x);
		Assert.Equal(1, fade.renderer.material.color.a);
	}

	[Fact]
	public void TitleStartsTheGameOrQuits() {
		Program.Load("Title");
		GameObject fade = Play.Find("FadeObj", "fadepos/fade");
		Play.Until(() => fade.renderer.material.color.a == 0);
		Play.Press(KeyCode.C);
		Play.Until(() => Play.Level == "Stage1");

		Program.Load("Title");
		// The second Load made a new fade object, so the old reference has to be replaced.
		fade = Play.Find("FadeObj", "fadepos/fade");
		Play.Until(() => fade.renderer.material.color.a == 0);
		Play.Press(KeyCode.DownArrow);
		Play.Press(KeyCode.C);
		// Choosing the second item quits; the frame that quits requests no level as well.
		Play.Until(() => Application.quitRequested);
		Assert.Null(Play.Level);
	}

	[Fact]
	public void Stage1TalksPlacesTheCameraAndMakesAoReact() {
		Program.Load("Stage1");
		TextMesh text = Text("MadoObj");
		GameObject camera = GameObject.Find("Main Camera");
		GameObject ao = Play.Find("AooObj", "humanpos/human");
		// defPos is set before the first frame, so that frame's Update can copy it to the camera.
		Play.Find("TargetCamera", "defPos").transform.position = new Vector3(1, 2, 3);

		Program.Frame();
		Assert.Equal(new Vector3(1, 2, 3), camera.transform.position);
		// The line types in, so it is checked one frame after text first appears.
		Play.Until(() => !string.IsNullOrEmpty(text.text));
		Program.Frame();
		Assert.Equal("【あか】\r\nお？", text.text);

		Play.Until(() => Play.Level == "Stage2", KeyCode.C);
		// With C pressed on every other frame, the scene plays the three animations in this order
		// and then moves to Stage2.
		Assert.Equal(new[] { "suwaru", "katu", "suwaru" }, ao.animation.played);
	}

	[Fact]
	public void Stage2PlaysEveryHitAndEndsOnTheLastCameraMove() {
		Program.Load("Stage2");
		AudioSource dame = GameObject.Find("Se_dame").GetComponent<AudioSource>();
		AudioSource tame = GameObject.Find("Se_tame").GetComponent<AudioSource>();
		AudioSource hadou = GameObject.Find("Se_hadou").GetComponent<AudioSource>();
		Transform camera = GameObject.Find("Main Camera").transform;

		Play.Until(() => Play.Level == "Stage3", KeyCode.C);

		Assert.Equal(22, dame.playCount);
		Assert.Equal(1, tame.playCount);
		Assert.Equal(1, hadou.playCount);
		Assert.Equal(new Vector3(59.71833f, 2.825378f, 54.48517f), camera.position);
		Assert.Equal(new Vector3(270f, 180f, 0f), camera.rotation.eulerAngles);
	}

	[Fact]
	public void Stage3BranchesFromTheMenuAndReturnsToIt() {
		Program.Load("Stage3");
		TextMesh text = Text("MadoObj");
		GameObject menu = GameObject.Find("MadoSlObj");

		// A Press lets go of every key for a frame before the next press, so C, the arrow and C
		// each count as a new press.
		Play.Until(() => menu.active, KeyCode.C);
		Play.Press(KeyCode.C);
		Play.Press(KeyCode.DownArrow);
		Play.Press(KeyCode.C);
		Play.Until(() => text.text == "【あか】\r\n気軽に分岐なんか作るんじゃねぇ");

		Play.Until(() => menu.active, KeyCode.C);
		Play.Press(KeyCode.C);
		Play.Press(KeyCode.UpArrow);
		Play.Press(KeyCode.C);
		Play.Until(() => text.text == "【あか】\r\nまたねー");
		Play.Until(() => Play.Level == "Title", KeyCode.C);
	}

	[Fact]
	public void EndWaitsForCThenFadesToTheTitle() {
		Program.Load("End");
		GameObject fade = Play.Find("FadeObj", "fadepos/fade");
		Play.Until(() => fade.renderer.material.color.a == 0);

		// For 30 frames without C, the fade stays clear and no level is requested.
		for (int i = 0; i < 30; i++) {
			Program.Frame();
			Assert.Equal(0, fade.renderer.material.color.a);
			Assert.Null(Play.Level);
		}
		Program.Frame(KeyCode.C);
		Play.Until(() => Play.Level == "Title");
		Assert.Equal(1, fade.renderer.material.color.a);
	}
}
