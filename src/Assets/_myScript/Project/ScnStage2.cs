/*
 * Hosts the second stage: each time more than 1000/60 ms have passed on the timeGetTime clock,
 * keys are read, mySub ticks, Stage3 is loaded once it reports StateIdle, and LateTick applies its
 * visual updates.
 */
using UnityEngine;
using System.Runtime.InteropServices;

using myGame;

public class ScnStage2 : MonoBehaviour {
	Stage2Director mySub = new Stage2Director ();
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
		// timeBeginPeriod(1) gives timeGetTime 1 ms precision for the step gate in Update.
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
			
			mySub.Tick(input);
			if (mySub.getSt() == Stage2Director.StateIdle) {
				Application.LoadLevel("Stage3");
			}
			mySub.LateTick ();
			oldTime = GetTime ();
		}
	}
}
