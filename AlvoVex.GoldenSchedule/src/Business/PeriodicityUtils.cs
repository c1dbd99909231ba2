/*
 * Three small bit sets describe when a periodic event recurs: months of the year (12 bits), the
 * week within a month (first to fourth plus last, 5 bits) and days of the week (7 bits). Each can
 * be built empty, from a comma list of lowercase names, from the integer stored in the database,
 * or around an existing BitArray. Each packs itself back to an integer with IntValue for
 * Event.PopulateDataRow. None tells whether no named flag is set.
 */
using System;
using System.Collections;

namespace AlvoVex.GoldenSchedule.Business
{
	/// <summary>
	/// Summary description for MonthStruct.
	/// </summary>
	public class MonthStruct
	{
		/// <summary>
		/// Index 0 is January through index 11 for December; the named properties read and write
		/// these positions.
		/// </summary>
		private BitArray objBitArray;

		public MonthStruct()
		{
			this.objBitArray = new BitArray(12);
		}

		/// <summary>
		/// Names must match exactly. "january,march" sets two bits, but "january, march" sets only
		/// January because the leading space is kept, and "January" sets nothing. Unknown names and
		/// an empty string leave every bit clear.
		/// </summary>
		public MonthStruct(String sList)
		{
			this.objBitArray = new BitArray(12);

			String[] sArray = sList.Split(',');

			for(int i=0; i<sArray.Length; i++)
			{
				switch(sArray[i])
				{
					case "january":
						this.January = true;
						break;
					case "february":
						this.February = true;
						break;
					case "march":
						this.March = true;
						break;
					case "april":
						this.April = true;
						break;
					case "may":
						this.May = true;
						break;
					case "june":
						this.June = true;
						break;
					case "july":
						this.July = true;
						break;
					case "august":
						this.August = true;
						break;
					case "september":
						this.September = true;
						break;
					case "october":
						this.October = true;
						break;
					case "november":
						this.November = true;
						break;
					case "december":
						this.December = true;
						break;
				}
			}
		}

		public MonthStruct(int iPersistentValue)
		{
			// BitConverter.GetBytes yields four bytes, so this array has 32 bits rather than 12,
			// and the properties read only the first twelve. On a little-endian machine bit 0 is
			// the lowest bit, e.g. 5 (binary 101) gives January and March.
			this.objBitArray = new BitArray(BitConverter.GetBytes(iPersistentValue));
		}

		public MonthStruct(BitArray objBitArray)
		{
			// The given array is kept rather than copied, so later changes to it show through this
			// object.
			this.objBitArray = objBitArray;
		}

		public bool January
		{
			set { this.objBitArray[0] = value; }
			get { return this.objBitArray[0]; }
		}

		public bool February
		{
			set { this.objBitArray[1] = value; }
			get { return this.objBitArray[1]; }
		}

		public bool March
		{
			set { this.objBitArray[2] = value; }
			get { return this.objBitArray[2]; }
		}

		public bool April
		{
			set { this.objBitArray[3] = value; }
			get { return this.objBitArray[3]; }
		}

		public bool May
		{
			set { this.objBitArray[4] = value; }
			get { return this.objBitArray[4]; }
		}

		public bool June
		{
			set { this.objBitArray[5] = value; }
			get { return this.objBitArray[5]; }
		}

		public bool July
		{
			set { this.objBitArray[6] = value; }
			get { return this.objBitArray[6]; }
		}

		public bool August
		{
			set { this.objBitArray[7] = value; }
			get { return this.objBitArray[7]; }
		}

		public bool September
		{
			set { this.objBitArray[8] = value; }
			get { return this.objBitArray[8]; }
		}

		public bool October
		{
			set { this.objBitArray[9] = value; }
			get { return this.objBitArray[9]; }
		}

		public bool November
		{
			set { this.objBitArray[10] = value; }
			get { return this.objBitArray[10]; }
		}

		public bool December
		{
			set { this.objBitArray[11] = value; }
			get { return this.objBitArray[11]; }
		}

		public int IntValue()
		{
			return Util.GetIntValue(objBitArray);
		}

		public bool None
		{
			// Tests only the twelve month bits, so high bits left by the int constructor do not
			// count.
			get	{ return !this.January && !this.February && !this.March && !this.April && !this.May && !this.June && !this.July && !this.August && !this.September && !this.October && !this.November && !this.December; }
		}
	}

	/// <summary>
	/// Summary description for DayOfWeekOrder.
	/// </summary>
	public class DayOfWeekOrder
	{
		/// <summary>
		/// Index 0 is First through index 3 for Fourth; index 4 is Last, so there is no fifth-week
		/// flag.
		/// </summary>
		private BitArray objBitArray;
	
		public DayOfWeekOrder()
		{
			this.objBitArray = new BitArray(5);
		}

		public DayOfWeekOrder(String sList)
		{
			this.objBitArray = new BitArray(5);

			String[] sArray = sList.Split(',');

			for(int i=0; i<sArray.Length; i++)
			{
				switch(sArray[i])
				{
					case "first":
						this.First = true;
						break;
					case "second":
						this.Second = true;
						break;
					case "third":
						this.Third = true;
						break;
					case "fourth":
						this.Fourth = true;
						break;
					case "last":
						this.Last = true;
						break;
				}
			}
		}

		public DayOfWeekOrder(int iPersistentValue)
		{
			// Same 32-bit layout as MonthStruct's int form, e.g. 16 sets only Last.
			this.objBitArray = new BitArray(BitConverter.GetBytes(iPersistentValue));
		}

		public DayOfWeekOrder(BitArray objBitArray)
		{
			this.objBitArray = objBitArray;
		}

		public bool First
		{
			set { this.objBitArray[0] = value; }
			get { return this.objBitArray[0]; }
		}

		public bool Second
		{
			set { this.objBitArray[1] = value; }
			get { return this.objBitArray[1]; }
		}

		public bool Third
		{
			set { this.objBitArray[2] = value; }
			get { return this.objBitArray[2]; }
		}

		public bool Fourth
		{
			set { this.objBitArray[3] = value; }
			get { return this.objBitArray[3]; }
		}

		public bool Last
		{
			set { this.objBitArray[4] = value; }
			get { return this.objBitArray[4]; }
		}

		public int IntValue()
		{
			return Util.GetIntValue(this.objBitArray);
		}

		public bool None
		{
			get	{ return !this.First && !this.Second && !this.Third && !this.Fourth && !this.Last; }
		}
	
	}

	/// <summary>
	/// Summary description for DayOfWeek.
	/// </summary>
	public class DayOfWeek
	{
		/// <summary>
		/// Inside this namespace the name DayOfWeek means this class, not System.DayOfWeek, so
		/// Event's DayOfWeek members use these bit sets.
		/// </summary>
		private BitArray objBitArray;

		public DayOfWeek()
		{
			this.objBitArray = new BitArray(7);
		}

		public DayOfWeek(String sList)
		{
			this.objBitArray = new BitArray(7);

			String[] sArray = sList.Split(',');

			for(int i=0; i<sArray.Length; i++)
			{
				switch(sArray[i])
				{
					case "sunday":
						this.Sunday = true;
						break;
					case "monday":
						this.Monday = true;
						break;
					case "tuesday":
						this.Tuesday = true;
						break;
					case "wednesday":
						this.Wednesday = true;
						break;
					case "thursday":
						this.Thursday = true;
						break;
					case "friday":
						this.Friday = true;
						break;
					case "saturday":
						this.Saturday = true;
						break;
				}
			}
		}

		public DayOfWeek(int iPersistentValue)
		{
			// For example, 2 sets only Monday, and 65 sets Sunday and Saturday.
			this.objBitArray = new BitArray(BitConverter.GetBytes(iPersistentValue));
		}

		public DayOfWeek(BitArray objBitArray)
		{
			this.objBitArray = objBitArray;
		}

		/// <summary>
		/// Bits run from Sunday at 0 to Saturday at 6, the same order as System.DayOfWeek values.
		/// </summary>
		public bool Sunday
		{
			set { this.objBitArray[0] = value; }
			get { return this.objBitArray[0]; }
		}

		public bool Monday
		{
			set { this.objBitArray[1] = value; }
			get { return this.objBitArray[1]; }
		}

		public bool Tuesday
		{
			set { this.objBitArray[2] = value; }
			get { return this.objBitArray[2]; }
		}

		public bool Wednesday
		{
			set { this.objBitArray[3] = value; }
			get { return this.objBitArray[3]; }
		}

		public bool Thursday
		{
			set { this.objBitArray[4] = value; }
			get { return this.objBitArray[4]; }
		}

		public bool Friday
		{
			set { this.objBitArray[5] = value; }
			get { return this.objBitArray[5]; }
		}

		public bool Saturday
		{
			set { this.objBitArray[6] = value; }
			get { return this.objBitArray[6]; }
		}

		public int IntValue()
		{
			return Util.GetIntValue(this.objBitArray);
		}

		public bool None
		{
			get	{ return !this.Sunday && !this.Monday && !this.Tuesday && !this.Wednesday && !this.Thursday && !this.Friday && !this.Saturday; }
		}
	
	}
}
