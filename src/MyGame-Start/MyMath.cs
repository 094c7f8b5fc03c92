/*
 * Static helpers for converting angles and mapping values linearly.
 */
using UnityEngine;

namespace myGame
{
	public class MyMath
	{

		public MyMath() {
		}
		
		public static float ToRadian(double aAngle) {
			return (float)(aAngle / 180.0 * System.Math.PI);
		}
		public static double ToDegree(float aRadian) {
			return aRadian * 180f / System.Math.PI;
		}
	
		public static float MapLinear(float aX1,float aX2,float aY1,float aY2,float aX) {
			float yw;
			float xw;
			
			yw = aY2 - aY1;
			xw = aX2 - aX1;
			
			// Spans under 5e-05, including zero and negative spans, return aY1 instead of
			// dividing. For example, MapLinear(0, 30, 1, 0, 15) gives 0.5.
			if(xw < 5e-05f)return aY1;
			
			return (yw / xw) * (aX - aX1) + aY1;
		}
	}
}
