using System;
using System.Collections;
using LBCOMLib;

namespace AlvoVex.Data.LightBaseProvider.ObjectMap
{
	/// <summary>
	/// Repeating attribute that belongs to a collection or to a group.
	/// </summary>
	internal class ComplexCollectionItem : AttributeMember
	{
		internal ComplexCollectionItem(LBCOM_Field objField, LBCOM_Base objBase):
			base(objField, objBase)
		{
			// Caches the row count at construction.
			Sincronize();
		}
		/// <summary>
		/// Sets the defaut fixed repetition not zero based
		/// </summary>
		/// <param name="iRow">Row number</param>
		internal void SetDefaultRow(int iRow)
		{
			// Callers pass a 0-based row; it is stored as a 1-based repetition, so row 0 becomes
			// repetition 1.
			iRepetition = iRow +1;
		}

		int iRows = 0;
		internal int Rows
		{
			get{return iRows;}
		}
		
		/// <summary>
		/// Deletes all the values in this collection
		/// </summary>
		/// <param name="bDeleteEntireGroup">true deletes also all associated repetition in this group</param>
		/// <returns>Number of deleted Rows</returns>
		internal int DeleteAll(bool bDeleteEntireGroup)
		{
			int iDeleted = 0;
			// Always deletes repetition 1 while rows remain. If a delete fails, it returns the
			// partial count without resyncing the cache.
			while (objField.Rows > 0)
			{
				if (!objField.DelRow(1, bDeleteEntireGroup)) return iDeleted;
				iDeleted++;					
			}
			Sincronize();
			return iDeleted;
		}

		/// <summary>
		/// Deletes one row of this collection
		/// </summary>
		/// <param name="iRow">Row</param>
		///<param name="bDeleteEntireGroup">true deletes also all associated repetition in this group</param>
		/// <returns>success</returns>
		internal bool DeleteRow(int iRow, bool bDeleteEntireGroup)
		{
			bool bRet = objField.DelRow(iRow + 1, bDeleteEntireGroup);
			Sincronize();
			return bRet;
		}
		
		/// <summary>
		/// Gets the entire collection as 1D array
		/// </summary>
		/// <returns></returns>
		public object[] CopyToArray()
		{
			object[] oReturn = new object[objField.Rows];
			// The value reader works on iRepetition, so it is moved over each row and then
			// restored, leaving the caller's row unchanged.
			int iOldRepetition = iRepetition;
			for(int i = 0; i < objField.Rows; i++)
			{
				iRepetition = i+1;
				oReturn[i] = Value;
			}
			iRepetition = iOldRepetition;
			return oReturn;
		}
		
		/// <summary>
		/// Gets the entire collection as 1D array
		/// </summary>
		/// <returns></returns>
		public object[] CopyToHighLightedArray(string sStartTag, string sEndTag)
		{
			object[] oReturn = new object[objField.Rows];
			int iOldRepetition = iRepetition;
			for(int i = 0; i < objField.Rows; i++)
			{
				iRepetition = i+1;
				oReturn[i] = GetHighLightedValue(sStartTag, sEndTag);
			}
			iRepetition = iOldRepetition;
			return oReturn;
		}
		
		/// <summary>
		/// Sets any single value or a collection of values to this complex attribute
		/// </summary>
		/// <param name="objValue">IEnumerable</param>
		/// <param name="iStartRow">Start Row</param>
		internal void SetValue(object objValue, int iStartRow)
		{
			int iCount = 0;
			int iOldRepetition  = iRepetition;
			if (objValue is ICollection)
			{
				ICollection objCol = (ICollection) objValue;
				foreach(object Val in objCol)
				{
					// iStartRow is 0-based; each element goes to repetition iStartRow+1, then the
					// next one, and so on.
					iRepetition = iStartRow + iCount + 1;
					this.Value = Val;
					iCount++;
				}
			}
			else
			{
				// A single value is written to every known row from iStartRow on, and at least to
				// row iStartRow itself.
				for (iCount = 0; iCount == 0 || iStartRow + iCount < iRows; iCount++)
				{
					iRepetition = iStartRow + iCount + 1;
					this.Value = objValue;
				}
			}
			// Grows the cached count to the last row written.
			if (iStartRow + iCount > iRows)
			{
				iRows = iStartRow + iCount;
			}
			iRepetition = iOldRepetition;
		}

		internal void AddValue(object objValues)
		{
			// Passes iRows+1 as a 0-based start row.
			SetValue(objValues,iRows+1);
		}

		public override void Sincronize()
		{
			iRows = objField.Rows;
		}

		/// <summary>
		/// Indicates the type of the member: primitive type, complex type, primitive type collection and
		/// complex type collection
		/// </summary>
		public override eMemberType Type
		{
			get{return eMemberType.mtComplexTypeMember;}
		}
	}
}
