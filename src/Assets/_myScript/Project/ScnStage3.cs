/*
 * Hosts the ending stage: on each step of more than 1000/60 ms it reads keys, ticks mySub, returns
 * to Title once mySub reports StateIdle, and calls LateTick.
 */
using UnityEngine;
using System.Runtime.InteropServices;

using myGame;

/// <summary>
/// ストーリーを最後まで進めてみる
/// </summary>
public class ScnStage3 : MonoBehaviour {
	Stage3Director mySub = new Stage3Director ();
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
			
			mySub.Tick(input);
			if (mySub.getSt() == Stage3Director.StateIdle) {
				// Execution continues past the load request, so LateTick and the clock update
				// still run in this step.
				Application.LoadLevel("Title");
			}
			mySub.LateTick ();
			oldTime = GetTime ();
		}
	}
}
