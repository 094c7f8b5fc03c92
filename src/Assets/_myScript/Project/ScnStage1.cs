/*
 * Hosts the first stage: Awake sets up mySub and the key state and asks Windows for 1 ms timer
 * resolution, and Update steps mySub with fresh keys whenever more than 1000/60 ms have passed,
 * loading Stage2 once mySub reports StateIdle.
 */
using UnityEngine;
using System.Runtime.InteropServices;

using myGame;

public class ScnStage1 : MonoBehaviour {
	AdventureScene mySub = new AdventureScene ();
	KeyInput input = new KeyInput();
	
	[DllImport("winmm.dll", EntryPoint = "timeGetTime")]
	public static extern uint GetTime();
	[DllImport("winmm.dll", EntryPoint = "timeBeginPeriod")]
	public static extern uint BeginPeriod(uint uMilliseconds);

	uint oldTime;
	uint nowTime;

	/// <summary>
	/// Initializeの変わりにAwakeを動かす.
	/// </summary>
	void Awake() {
		mySub.Initialize ();
		input.ClearKeys ();
		BeginPeriod (1);
		oldTime = 0;
	}

	/// <summary>
	/// メイン処理
	/// </summary>
	void Update() {
		nowTime = GetTime ();
		
		if (nowTime - oldTime > 1000.0f / 60.0f) {
			input.ReadKeys ();

			mySub.Step (input);
			if (mySub.getSt () == AdventureScene.StateIdle) {
				Application.LoadLevel("Stage2");
			}
			mySub.Render ();
			oldTime = GetTime ();
		}
	}
}
