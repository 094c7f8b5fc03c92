/*
 * Runs the end scene at about 60 steps per second: each step updates mySub, returns to Title once
 * it reports StateIdle, then applies the fade.
 */
using myGame;
using UnityEngine;
using System.Runtime.InteropServices;

public class ScnEnd : MonoBehaviour {
	FadeSequence mySub = new FadeSequence();
	[DllImport("winmm.dll", EntryPoint = "timeGetTime")]
	public static extern uint GetTime();
	[DllImport("winmm.dll", EntryPoint = "timeBeginPeriod")]
	public static extern uint BeginPeriod(uint uMilliseconds);

	uint oldTime;
	uint nowTime;
	
	void Awake() {
		mySub.Initialize ();
		BeginPeriod (1);
		oldTime = 0;
    }

    void Update() {
		nowTime = GetTime ();
		
		// Unsigned subtraction keeps the elapsed time correct even when the timeGetTime counter
		// wraps.
		if (nowTime - oldTime > 1000.0f / 60.0f) {
			mySub.UpdateState ();
			if (mySub.getSt() == FadeSequence.StateIdle) {
				Application.LoadLevel("Title");
			}
			mySub.ApplyFade ();
			oldTime = GetTime ();
		}
    }
}
