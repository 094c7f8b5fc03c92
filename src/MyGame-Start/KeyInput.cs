/*
 * Polls 30 keyboard keys into slot arrays. By comparing with the previous frame it derives held,
 * newly-pressed and newly-released flags per slot. ReadKeys must run once per frame before any
 * IsHeld, IsPressed or IsReleased query. A second call in the same frame would compare against
 * itself and clear every pressed and released flag.
 */
using UnityEngine;

namespace myGame
{
	class KeyInput
	{
		private const int lenKey = 30;
		private int[] mKeyIn = new int[lenKey];
		private int[] mKeyOn = new int[lenKey];
		private int[] mKeyOt = new int[lenKey];
		private int[] mKeyPrev = new int[lenKey];

		/// <summary>
		/// These are slot indexes into the arrays, not Unity KeyCodes. They are plain fields, so
		/// changing one remaps that slot.
		/// </summary>
		public int KeyUp    = 0 ;
		public int KeyDown  = 1 ;
		public int KeyRight = 2 ;
		public int KeyLeft  = 3 ;
		public int KeyC     = 4 ;
		public int KeyX     = 5 ;
		public int KeyZ     = 6 ;
		public int KeyV     = 7 ;
		public int KeyB     = 8 ;
		public int KeyN     = 9 ;
		public int KeyM     = 10;
		public int KeyA     = 11;
		public int KeyS     = 12;
		public int KeyD     = 13;
		public int KeyF     = 14;
		public int KeyG     = 15;
		public int KeyH     = 16;
		public int KeyJ     = 17;
		public int KeyK     = 18;
		public int KeyL     = 19;
		public int KeyQ     = 20;
		public int KeyW     = 21;
		public int KeyE     = 22;
		public int KeyR     = 23;
		public int KeyT     = 24;
		public int KeyY     = 25;
		public int KeyU     = 26;
		public int KeyI     = 27;
		public int KeyO     = 28;
		public int KeyP     = 29;
		
		public KeyInput() {
		}
		
		/// <summary>
		/// After clearing, a key that is already down is reported as newly pressed on the next
		/// ReadKeys.
		/// </summary>
		public void ClearKeys() {
			for(int i = 0; i < lenKey; i ++) {
				mKeyIn[i] = 0;
				mKeyOn[i] = 0;
				mKeyOt[i] = 0;
				mKeyPrev[i] = 0;
			}
		}
		public void ReadKeys() {
			int[] k = new int[lenKey];
			for(int i = 0; i < lenKey; i ++) { k[i] = 0; }
			
			if(Input.GetKey(KeyCode.UpArrow))k[KeyUp] = 1;
			if(Input.GetKey(KeyCode.DownArrow))k[KeyDown] = 1;
			if(Input.GetKey(KeyCode.LeftArrow))k[KeyLeft] = 1;
			if(Input.GetKey(KeyCode.RightArrow))k[KeyRight] = 1;
			
			if(Input.GetKey(KeyCode.C))k[KeyC] = 1;
			if(Input.GetKey(KeyCode.X))k[KeyX] = 1;
			if(Input.GetKey(KeyCode.Z))k[KeyZ] = 1;
			
			if(Input.GetKey(KeyCode.V))k[KeyV] = 1;
			if(Input.GetKey(KeyCode.B))k[KeyB] = 1;
			if(Input.GetKey(KeyCode.N))k[KeyN] = 1;
			if(Input.GetKey(KeyCode.M))k[KeyM] = 1;
			if(Input.GetKey(KeyCode.A))k[KeyA] = 1;
			if(Input.GetKey(KeyCode.S))k[KeyS] = 1;
			if(Input.GetKey(KeyCode.D))k[KeyD] = 1;
			if(Input.GetKey(KeyCode.F))k[KeyF] = 1;
			if(Input.GetKey(KeyCode.G))k[KeyG] = 1;
			if(Input.GetKey(KeyCode.H))k[KeyH] = 1;
			if(Input.GetKey(KeyCode.J))k[KeyJ] = 1;
			if(Input.GetKey(KeyCode.K))k[KeyK] = 1;
			if(Input.GetKey(KeyCode.L))k[KeyL] = 1;
			if(Input.GetKey(KeyCode.Q))k[KeyQ] = 1;
			if(Input.GetKey(KeyCode.W))k[KeyW] = 1;
			if(Input.GetKey(KeyCode.E))k[KeyE] = 1;
			if(Input.GetKey(KeyCode.R))k[KeyR] = 1;
			if(Input.GetKey(KeyCode.T))k[KeyT] = 1;
			if(Input.GetKey(KeyCode.Y))k[KeyY] = 1;
			if(Input.GetKey(KeyCode.U))k[KeyU] = 1;
			if(Input.GetKey(KeyCode.I))k[KeyI] = 1;
			if(Input.GetKey(KeyCode.O))k[KeyO] = 1;
			if(Input.GetKey(KeyCode.P))k[KeyP] = 1;
			
			for(int i=0; i < lenKey; i++) {
				mKeyIn[i] = k[i];
				// Values are 0 or 1, so ~ gives -1 or -2. Held now but not before is 1 & ~0 = 1 &
				// -1 = 1, while held both frames is 1 & ~1 = 1 & -2 = 0.
				mKeyOn[i] = mKeyIn[i] & ~mKeyPrev[i];
				// Released means 1 last frame and 0 now: ~0 & 1 = -1 & 1 = 1.
				mKeyOt[i] = ~mKeyIn[i] & mKeyPrev[i];
				mKeyPrev[i] = mKeyIn[i];
			}
		}
		/// <summary>
		/// aKey must be 0 to 29; any other value throws IndexOutOfRangeException.
		/// </summary>
		public bool IsHeld(int aKey){
			
			if(mKeyIn[aKey] == 1) return true;
			else return false;
		}
		public bool IsPressed(int aKey){
			
			if(mKeyOn[aKey] == 1) return true;
			else return false;
		}
		public bool IsReleased(int aKey){
			
			if(mKeyOt[aKey] == 1) return true;
			else return false;
		}
	}
}
