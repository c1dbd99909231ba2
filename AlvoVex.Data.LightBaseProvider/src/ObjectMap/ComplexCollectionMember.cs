using System;
using System.Collections;
using System.Data;
using System.Collections.Specialized;
using System.ComponentModel;
using LBCOMLib;
using AlvoVex.Data.LightBaseProvider.Compiler;

namespace AlvoVex.Data.LightBaseProvider.ObjectMap
{
	/// <summary>
	/// Collection of Complex Objects, represents a LBCOM_Group
	/// </summary>
	internal class ComplexCollectionMember : IObjectMember
	{
		protected LBCOM_Group m_objGroup;
		protected AttributeCollection m_objMembers;
		
		protected int iActiveRow;
		protected int iRows;
		internal ComplexCollectionMember(LBCOM_Group objGroup, LBCOM_Base objBase)
		{
			this.m_objGroup = objGroup;
			this.m_objMembers = new AttributeCollection();
			this.Sincronize();
			// FieldList is 1-based.
			for(int i = 1; i<=objGroup.FieldList.Count; i++)
			{
				this.m_objMembers.Add(new ComplexCollectionItem(
					objGroup.FieldList.Item(i),
					objBase));
			}
		}

		internal ComplexCollectionMember(LBCOM_Base objBase,LBCOM_Group objGroup,
			StringCollection objView)
		{
			this.m_objGroup = objGroup;
			this.m_objMembers = new AttributeCollection();
			this.Sincronize();
			LBCOMLib.LBCOM_Field objTemp = null;
			
			foreach(string sName in objView)
			{
				string sGroup;
				// Only "group.field" names whose group part matches this group are added, using a
				// culture-aware comparison that ignores case, kana type and width. Names without a
				// dot are skipped.
				if(sName.IndexOf('.') != -1)//is a grouped
				{
					sGroup = sName.Split('.')[0];
					if (System.Globalization.CultureInfo.CurrentCulture.CompareInfo.Compare(sGroup,objGroup.Name, 
						System.Globalization.CompareOptions.IgnoreCase | System.Globalization.CompareOptions.IgnoreKanaType | System.Globalization.CompareOptions.IgnoreWidth) == 0)
					{
						// The field is looked up by the part after the dot; an unknown name
						// throws.
						objTemp = objBase.FieldByName(sName.Split('.')[1]);
						if (objTemp == null)
							throw new System.ComponentModel.InvalidEnumArgumentException(
							"Member not found:" + sName);
						m_objMembers.Add(new ComplexCollectionItem(objTemp, objBase));
					}
				}

			}
		}
		/// <summary>
		/// Number of records in this group
		/// </summary>
		public int Count 
		{
			get {return this.iRows;}
		}

		/// <summary>
		/// Deletes all the values in this collection
		/// </summary>
		/// <returns>
		/// returns the number of deleted items
		/// </returns>
		public int DeleteAll()
		{
			int iDeleted = 0;
			// Row counts come from the group's first field. Deleting with true removes the whole
			// group repetition, so every field loses the row. The cached iRows is refreshed
			// afterwards.
			while (m_objGroup.FieldList.Item(1).Rows > 0)
			{
				if (!m_objGroup.FieldList.Item(1).DelRow(1, true)) break;
				iDeleted++;					
			}
			iRows = m_objGroup.FieldList.Item(1).Rows;
			return iDeleted;
		}

		/// <summary>
		/// Deletes one row of this collection
		/// </summary>
		/// <param name="iRow">Row to Delete</param>
		/// <returns>
		/// true if success
		/// </returns>
		public bool DeleteRow(int iRow)
		{
			bool bDeleted = m_objGroup.FieldList.Item(1).DelRow(iRow+1, true);
			iRows = m_objGroup.FieldList.Item(1).Rows;
			return bDeleted;
		}


		/// <summary>
		/// Gets or sets a collection of fields fixing iRow as repetition count
		/// not zero based
		/// </summary>
		public ComplexCollectionMember this[int index] 
		{
			get 
			{
				// Skips re-pointing the members when the row is already active; the indexer
				// returns this same object.
				if (this.iActiveRow != index)
				{
					this.m_objMembers.SetDefaultRow(index);
					this.iActiveRow = index;
				}
				return this;
			}
		}

		/// <summary>
		/// The sub items of this group
		/// </summary>
		public AttributeCollection Members
		{
			get {return m_objMembers;}
		}

		/// <summary>
		/// Gets / Sets The Active Row that would be returned for this member
		/// </summary>
		public int ActiveRow
		{
			get {return this.iActiveRow;}
			set 
			{
				iActiveRow = value;
				this.m_objMembers.SetDefaultRow(iActiveRow);
			}
		}

		/// <summary>
		/// Adds Collection of Collections or a simple DBNull (Null Value) To this collection
		/// if is not an Collection an exception is thrown
		/// </summary>
		/// <param name="objValues">An Collection of Values</param>
		public void AddValue(object objValues)
		{
			// DBNull adds nothing; other non-collections throw.
			if (objValues == DBNull.Value) return;
			if (objValues is ICollection)
			{
				ICollection objCol = (ICollection) objValues;
				int iStart = iRows;
				foreach (object objVal in objCol)
				{
					if (objVal is ICollection)
					{
						// Each inner collection fills one row, starting at the current row count.
						SetValue((ICollection)objVal,iStart);
						iStart++;						
					}
					else
					{
						throw new ArgumentException("Collection Expected.");
					}
				}
				iRows = iStart;
			}
			else
			{
				throw new System.ComponentModel.InvalidEnumArgumentException(
					"Collection Expected.");
			}
		}

		/// <summary>
		/// Sets a collection of values starting from fixed row
		/// <br/>
		/// <br/>
		/// Is power full when considering the elements in the objValues:
		/// <br/>
		/// - objValue 's element one is Scalar: Affects the first complex field (each element)
		/// <br/>
		/// - objValue 's element one is a Collection: Affects the first complex field (each element)
		/// 
		/// </summary>
		/// <param name="objValues">Is a Complex Array</param>
		/// <param name="iStartRow">Not zero based</param>
		internal void SetValue(object objValues, int iStartRow)
		{
			// A non-collection value clears the whole group.
			if (!(objValues is ICollection))
			{
				DeleteAll();
				return;
			}
			ICollection objValue = (ICollection) objValues;
			
			int iPosition = 0;
			
			this.ActiveRow = iStartRow;
			foreach(object objVal in objValue)
			{
				if (objVal is ICollection)
				{
					// A nested collection is written recursively to the current start row, then
					// the row advances. iPosition still counts it.
					SetValue(objVal, iStartRow);
					iStartRow++;
				}
				else if (objVal is CollectionValue)
				{
					// CollectionValue picks its member by field; a plain scalar goes to the member
					// at the same position in the list.
					CollectionValue oVal = (CollectionValue)objVal;
					((ComplexCollectionItem) this.m_objMembers[oVal.Field]).Value 
						= oVal.Value;
				}
				else
				{
					((ComplexCollectionItem) this.m_objMembers[iPosition]).Value =
						objVal;
				}
				iPosition++;
			}
		}


		/// <summary>
		/// Gets the entire collection as 2D array
		/// </summary>
		public object[] CopyToArray()
		{
			// One array per member, each holding that member's rows, so the result is
			// column-major.
			object[] oReturn = new object[Members.Count];
			int iLastField = 0;
			foreach (ComplexCollectionItem aField in Members)
			{
				oReturn[iLastField] = aField.CopyToArray();
				iLastField ++;
			}
			return oReturn;
		}


		/// <summary>
		/// Gets the current state of the collection and it's sub attributes
		/// </summary>
		public void Sincronize()
		{
			this.iActiveRow = 0;
			if (m_objGroup.FieldList.Count > 0)
			{
				// The group's row count is taken from its first field.
				iRows = m_objGroup.FieldList.Item(1).Rows;
			}
			else
			{
				iRows = 0;
			}
		}
		#region IObjectMember Members
		public string Name 
		{
			get {return this.m_objGroup.Name;}
		}

		/// <summary>
		/// Label do atributo no banco de dados, Descrição do atributo
		/// </summary>
		public string Description 
		{
			// The Portuguese text means "Collection of", followed by the group name.
			get{return "Coleção de " + this.Name;}
		}
		public eMemberType Type 
		{
			get {return eMemberType.mtComplexTypeCollection;}
		}


		
		
		public string DataTypeName 
		{
			get{return "DataTable";}
		}

		public System.Type DataType
		{
			get
			{
				return typeof(System.Data.DataTable);
			}

		}

		/// <summary>
		/// Returns the number of records in brackets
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
			return this.GetHighLightedDataTable(sStartTag, sEndTag);
		}
		
		/// <summary>
		/// Value as DataTable
		/// </summary>
		public object Value
		{
			get {return this.DataTable;}
			set 
			{
				if (value is ICollection)
				{
					ICollection objValue = (ICollection) value;
					int i = 0;
					foreach (object objVal in objValue)
					{
						// Element i is written to row i. iRows becomes the number of elements, and
						// rows past that number are deleted.
						SetValue(objVal, i);
						i++;
					}	
					while (m_objGroup.FieldList.Item(1).Rows > i)
					{
						if (!DeleteRow(i)) break;
					}
					iRows = i;					
				}
				else
				{
					throw new ArgumentException("Collection Expected.");
				}
			}
		}
		
		/// <summary>
		/// DataTable Representation the current state of the collection
		/// </summary>
		public DataTable DataTable
		{
			get
			{
				DataTable objReturn = new DataTable(this.Name);
				this.FillSchema(objReturn,false);
				for(int iPos = 0; iPos < Count; iPos++)
				{
					DataRow objNewRow = objReturn.NewRow();
					foreach(IObjectMember aField in Members)
					{
						// Points every member at row iPos before reading; this leaves ActiveRow on
						// the last row.
						this.ActiveRow = iPos;
						objNewRow[aField.Name] = aField.Value;
					}
					objReturn.Rows.Add(objNewRow);
				}
				return objReturn;
			}
		}
		
		/// <summary>
		/// DataTable Representation the current state of the collection
		/// </summary>
		public DataTable GetHighLightedDataTable(string sStartTag, string sEndTag)
		{
			DataTable objReturn = new DataTable(this.Name);
			this.FillSchema(objReturn,true);
			for(int iPos = 0; iPos < Count; iPos++)
			{
				DataRow objNewRow = objReturn.NewRow();
				foreach(IObjectMember aField in Members)
				{
					this.ActiveRow = iPos;
					objNewRow[aField.Name] = aField.GetHighLightedValue(sStartTag, sEndTag);
				}
				objReturn.Rows.Add(objNewRow);
			}
			return objReturn;
		}
		
 		public void FillSchema(DataTable objDataTable, bool IsHighLighted)
		{
			foreach(IObjectMember aField in this.Members)
			{
				if (!objDataTable.Columns.Contains(aField.Name))
				{
					DataColumn myColumn;

					if ( IsHighLighted == false)
					{
						// Column types come from each member's DataType; highlighted tables use
						// string columns, since the values carry tags.
						myColumn = new DataColumn(aField.Name, aField.DataType);
					}
					else
					{
						myColumn = new DataColumn(aField.Name, typeof(string));
					}
					// The cast assumes every member is a ComplexCollectionItem, which both
					// constructors ensure.
					myColumn.Unique = ((ComplexCollectionItem)aField).IsUnique;
					myColumn.ReadOnly = ((ComplexCollectionItem)aField).ReadOnly;
					myColumn.Caption = aField.Description;
					objDataTable.Columns.Add(myColumn);
				}
			}
		}
		
		#endregion
	}
}
