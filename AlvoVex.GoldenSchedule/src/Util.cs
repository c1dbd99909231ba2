using System;
using System.Collections;


namespace AlvoVex.GoldenSchedule
{
	/// <summary>
	/// Summary description for Util.
	/// </summary>
	public class Util
	{
		/// <summary>
		/// &lt;summary&gt;
		/// Converts the BitArray instance into a integer value.
		/// expecting that first element of the BitArray will be turned to the value of zero
		/// until n where n is the BitArray.length.
		/// &lt;/summary&gt;
		/// <param name="objBitArray"></param>
		static public int GetIntValue(BitArray objBitArray)
		{
			// Bit i adds 2^i. For example, [true,false,true] gives 1+0+4 = 5.
			int sum = 0;

			for (int i=0; i < objBitArray.Count ; i++)
			{
				int per = 0;

				if (objBitArray[i])
					per = 1;

				// Even when we woluld like to get a 1000 size array
				// the maximum value of array is 32 bits. (eg. 4.294.967.295)
				sum = sum + per * (int)Math.Pow(2, i);
			}

			return sum;
		}
	}
}
