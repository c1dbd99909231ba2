using System;
using System.Collections;
using LBCOMLib;

namespace AlvoVex.Data.LightBaseProvider.ObjectMap
{
	/// <summary>
	/// Collection of Simple Objects encapsulated into a LBCOM Field
	/// </summary>
	internal class CollectionMember : IObjectMember
	{
		protected ComplexCollectionItem objMember;
		
		internal CollectionMember(LBCOM_Field objField, LBCOM_Base objBase)
		{
			// The item syncs its row count from the field when it is built.
			objMember = new ComplexCollectionItem(objField, objBase);
		}

		/// <summary>
		/// Gets the attribute that contains the values
		/// return null if it is not setted
		/// </summary>
		internal ComplexCollectionItem ItemMember
		{
			get
			{
				return objMember;
			}
		}
		/// <summary>
		/// Gets the number of items in this collection, this number can be used to get the values
		/// </summary>
		public int Count 
		{
			// This is the cached row count; it is refreshed by Sincronize, DeleteRow and
			// DeleteAll.
			get {return objMember.Rows;}
		}

		/// <summary>
		/// Gets the elements of the field as an array, the index specifies which element.
		/// Note that these elements may be collections too
		/// </summary>
		/// <param name="index">The index of the item</param>
		/// <returns>The value specified, an IndexOutOfRange Exception will
		/// be thrown if out of bounds
		/// </returns>
		public object Values(int index)
		{
			if (index >= Count || index < 0)
				throw new IndexOutOfRangeException("index out of range: " + index);
			// Moves the shared item to this row (0-based) before reading, so Values and the
			// indexer change the item's current repetition.
			objMember.SetDefaultRow(index);
			return objMember.Value;
		}


		/// <summary>
		/// Deletes all the items in the collection
		/// </summary>
		/// <returns>returns the number of items deleted</returns>
		public int DeleteAll()
		{
			return objMember.DeleteAll(false);
		}

		/// <summary>
		/// Deletes the Simple attribute row fixed
		/// </summary>
		/// <param name="iRow">Row to delete</param>
		/// <returns>True if deleted</returns>
		public bool DeleteRow(int iRow)
		{
			return objMember.DeleteRow(iRow,false);			
		}


		/// <summary>
		/// Items in the collection, read only if this object is a part of a Complex one
		/// </summary>
		public object this[int i] 
		{
			get {return Values(i);}
			set 
			{
				if (i >= Count || i < 0)
					throw new IndexOutOfRangeException("index out of range: " + i);
				// An ArrayList is spread over the rows starting at i, one element per row; any
				// other value is written to row i alone.
				if (value != null && value.GetType() == typeof(ArrayList))
					objMember.SetValue((ArrayList)value,i);
				else
				{
					objMember.SetDefaultRow(i);
					objMember.Value = value;
				}
			}
		}

		/// <summary>
		/// Adds a collection of values to the end of this attribute
		/// </summary>
		/// <param name="objValues">Collection of values to add</param>
		public void AddValue(object objValues)
		{
			// Appending uses Rows as the start, so the new values begin right after the last known
			// row.
			objMember.SetValue(objValues, objMember.Rows);
		}

		/// <summary>
		/// Sets a collection of values starting from fixed row
		/// </summary>
		/// <param name="objValue">New Value</param>
		/// <param name="iStartRow">
		/// Starting Row if it is negative Will be placed at the end of the
		/// attribute
		/// </param>
		public void SetValue(object objValue, int iStartRow)
		{
			objMember.SetValue(objValue,iStartRow);
		}


		/// <summary>
		/// Gets the entire collection as 1D array
		/// </summary>
		/// <returns></returns>
		public object[] CopyToArray()
		{
			object[] oReturn = new object[Count];
			for (int iIndex = 0; iIndex < Count; iIndex++)
			{
				oReturn[iIndex] = Values(iIndex);
			}
			return oReturn;
		}

		/// <summary>
		/// Gets the current state of the collection, attributes and their collections
		/// </summary>
		public void Sincronize()
		{
			objMember.Sincronize();
		}

		#region IObjectMember Members
		public string Name 
		{
			get{return objMember.Name;}
		}

		/// <summary>
		/// Label do atributo no banco de dados, Descrição do atributo
		/// </summary>
		public string Description 
		{
			get{return objMember.Description;}
		}
		public eMemberType Type 
		{
			get{return eMemberType.mtSimpleTypeCollection;}
		}
		public string DataTypeName 
		{
			get{return "object[]";}
		}

		/// <summary>
		/// .NET Type of the items in this collection
		/// </summary>
		public System.Type ItemDataType
		{
			get
			{
				return objMember.DataType;
			}			
		}

		/// <summary>
		/// .NET Type of the attribute, check its value against System.TypeCode
		/// </summary>
		public System.Type DataType
		{
			get
			{
				return typeof(object[]);
			}
		}

		/// <summary>
		/// Returns the number of items in brackets
		/// </summary>
		/// <returns> A string</returns>
		public override string ToString()
		{
			return "[" +Count+ "]";
		}

		/// <summary>
		/// HighLighted Value 
		/// </summary>
		/// <param name="sStartTag">HTML Tag to start the pattern found</param>
		/// <param name="sEndTag"> HTML End tag </param>
		/// <returns>A HighLighted object value with HTML tags</returns>

		public object GetHighLightedValue(string sStartTag, string sEndTag)
		{
			return objMember.CopyToHighLightedArray(sStartTag, sEndTag);
		}

		/// <summary>
		/// Gets/Sets the value of this member as an Array of Elements
		/// </summary>
		public object Value
		{
			get{return objMember.CopyToArray();}
			set 
			{
				if (value is ICollection)
				{
					ICollection objValue = (ICollection) value;
					// Writing starts at row 0 and overwrites existing rows; rows past the
					// collection's length are kept, not deleted.
					objMember.SetValue(value, 0);
				}
				else
				{
					// Any non-collection value, including null, throws here.
					throw new System.ComponentModel.InvalidEnumArgumentException(
						"Collection is Expected.");
				}
			}
		}
		#endregion
	}
}
