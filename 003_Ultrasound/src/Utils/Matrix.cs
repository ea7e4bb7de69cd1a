/*
 * Holds one shared 3x3 matrix as nine floats in a static array, with named indices for scale,
 * skew, translation and perspective entries in row-major order. setValues copies in the first nine
 * values and getValues reads one back. Because the state is static, every caller sees the last
 * matrix set.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Ultrasound.Utils
{
	public static class Matrix
	{
		// copied from Android SDK (android.graphics.Matrix.java)
		public static int MSCALE_X = 0;
		public static int MSKEW_X = 1;
		public static int MTRANS_X = 2;
		public static int MSKEW_Y = 3;
		public static int MSCALE_Y = 4;
		public static int MTRANS_Y = 5;
		public static int MPERSP_0 = 6;
		public static int MPERSP_1 = 7;
		public static int MPERSP_2 = 8;

		public static float[] mValues= new float[9];


		/////////////////////////////////////////////////////////////////////////////////////////////////////////////
		public static void setValues(float[] values)
		{
			// An array shorter than 9 is ignored and the old values stay; elements past the ninth
			// are not copied.
			if(values.Length < 9)
			{
				return;
			}

			for(int i = 0; i < 9; i++)
			{
				mValues[i] = values[i];
			}
		}

		/////////////////////////////////////////////////////////////////////////////////////////////////////////////
		public static float getValues(int index)
		{
			if(index>=0 && index<9)
			{
				return mValues[index];
			}
			// Any index outside 0 to 8 returns 0 instead of throwing.
			return 0.0f;
		}
	}
}
