/*
 * Serves an in-memory DataSet through the provider's data reader interface, moving forward one row
 * of the first table at a time. The cursor constructor runs the query at once, keeps the resulting
 * DataSet and closes the cursor. The other two constructors wrap a ready DataSet or build a
 * one-row affected-count result. Field ordinals cover the first table's columns, followed by one
 * field for each further table, whose value is that whole DataTable.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using AlvoVex.Data.LightBaseProvider.ObjectMap;

namespace AlvoVex.Data.LightBaseProvider
{
	public class LightBaseViewDataReader : LightBaseDataReader
	{
		private ObjectCursor objCursor;
		private string sExtentName;
		private string sExtentDescription;
		private StringCollection objTableDescriptions;
		/// <summary>
		/// Starts before the first row, so the first successful Read moves to row 0.
		/// </summary>
		private int iActiveRow = -1;

		internal enum eViewType
		{ 
			vtNone,
			vtTop,
			vtFirst,
			vtLast,
			vtFakeExtent,
			vtRowCountResult
		}

		private eViewType eQueryType;
		
		private DataSet objDataSet;
		private string sParams;

		/// <summary>
		/// The whole result is loaded here. Members still reads through the stored cursor after it
		/// is closed.
		/// </summary>
		internal LightBaseViewDataReader(ObjectCursor objCursor, eViewType eQueryType, string sParams)
		{
			this.objCursor = objCursor;
			bIsReady = false;
			sExtentName = objCursor.ExtentName;
			sExtentDescription = objCursor.Description;
			this.sParams = sParams;
			this.eQueryType = eQueryType;
			this.objDataSet = ExecuteCommand();
			objCursor.Close();
		}

		/// <summary>
		/// Only this constructor and the row-count one leave objCursor null, so Members cannot be
		/// used on them.
		/// </summary>
		internal LightBaseViewDataReader(DataSet objDataSet)
		{
			this.objDataSet = objDataSet;
			eQueryType = eViewType.vtFakeExtent;
			objCursor = null;
		}

		/// <summary>
		/// For iValue 3 this builds one row holding 3 and "3 object(s) affected.".
		/// </summary>
		internal LightBaseViewDataReader(int iValue)
		{
			this.objDataSet = new DataSet("result");
			this.objDataSet.Tables.Add("result");
			objDataSet.Tables[0].Columns.Add("rows",typeof(int));
			objDataSet.Tables[0].Columns.Add("message",typeof(string));
			DataRow objRow = objDataSet.Tables[0].NewRow();
			objRow[0] = iValue;
			objRow[1] = iValue.ToString() + " object(s) affected.";
			objDataSet.Tables[0].Rows.Add(objRow);
			objDataSet.AcceptChanges();
			eQueryType = eViewType.vtRowCountResult;
			objCursor = null;
		}

		/// <summary>
		/// Orders the cursor before fetching. vtTop converts sParams to int for GetDataSet, for
		/// example "10" gives 10. vtLast moves the base to its last record before fetching a single
		/// row.
		/// </summary>
		private DataSet ExecuteCommand()
		{
			DataSet objResult=null;
			objCursor.Order();
			switch (eQueryType)
			{
				case eViewType.vtTop:
					objResult = objCursor.GetDataSet(Convert.ToInt32(sParams));
					break;
				case eViewType.vtFirst:
					objResult = objCursor.GetDataSet(1);
					break;
				case eViewType.vtLast:
					objCursor.GetBase().LastRecord();
					objResult = objCursor.GetDataSet(1);
					break;
				case eViewType.vtRowCountResult:
					objResult = objDataSet;
					break;
			}
			// The reader is marked ready only when the first table has at least one row.
			bIsReady = objResult.Tables[0].Rows.Count>0;
			// Descriptions are added in table order, starting from the second table, so entry k
			// matches Tables[k+1] and the field ordinal after the columns.
			objTableDescriptions = new StringCollection();
			foreach(DataTable objTable in objResult.Tables)
				if (objTable!=objResult.Tables[0])
					objTableDescriptions.Add(objCursor.Members[objTable.TableName].Description);
			return objResult;
		}

		internal DataSet ViewData
		{
			get{return objDataSet;}
		}

		public override string ExtentName
		{
			get{return sExtentName;}
		}

		internal override AttributeCollection Members
		{
			get{return objCursor.Members;}
		}

		public override string ExtentDescription 
		{
			get{return sExtentDescription;}
		}

		/// <summary>
		/// Returns an empty string on every path.
		/// </summary>
		internal override string FindKey()
		{
			string sResult = "";
			switch (eQueryType)
			{
				case eViewType.vtFirst:
					return sResult;
				case eViewType.vtLast:
					return sResult;
			}
			return sResult;
		}
		
		/// <summary>
		/// Counts only the first table's rows; Read and NextResult stop at this bound.
		/// </summary>
		public override int Count
		{
			get{return objDataSet.Tables[0].Rows.Count;}
		}
		
		public override string GetName(int i)
		{
			if (i<objDataSet.Tables[0].Columns.Count)
				return objDataSet.Tables[0].Columns[i].ColumnName;
			// With 3 columns, ordinal 3 maps to Tables[1] and ordinal 4 to Tables[2].
			return objDataSet.Tables[i-objDataSet.Tables[0].Columns.Count+1].TableName;
		}
		
		public override string GetDataTypeName(int i)
		{
			return GetFieldType(i).ToString();
		}
		
		public override Type GetFieldType(int i)
		{
			if (i<objDataSet.Tables[0].Columns.Count)
				return objDataSet.Tables[0].Columns[i].DataType;
			return typeof(DataTable);
		}
		
		public override string GetFieldDescription(int i)
		{
			if (i<objDataSet.Tables[0].Columns.Count)
				return objDataSet.Tables[0].Columns[i].Caption;
			// With 3 columns, ordinal 3 reads entry 0, the description of Tables[1].
			return objTableDescriptions[i-objDataSet.Tables[0].Columns.Count];
		}
		
		public override object GetValue(int i)
		{
			CheckRows();
			if (i<objDataSet.Tables[0].Columns.Count)
				return objDataSet.Tables[0].Rows[iActiveRow][i];
			// A field past the columns returns the entire child table, not only the rows that
			// belong to the active row.
			return objDataSet.Tables[i-objDataSet.Tables[0].Columns.Count+1];
		}
		
		public override object GetHighLightedValue(int i)
		{
			throw new NotImplementedException();
		}
		
		public override int GetValues(object[] values)
		{
			int i=0;
			// Copies at most the smaller of values.Length and FieldCount, and returns how many
			// were copied.
			for (int j=0; i<values.Length && j<FieldCount; i++,j++)
				values[i] = GetValue(j);
			return i;
		}
		
		public override int GetOrdinal(string name)
		{
			// Columns are checked first. A table match at index 0, the main table, counts as not
			// found. With 3 columns, table index 2 gives ordinal 4.
			int iColIndex = objDataSet.Tables[0].Columns.IndexOf(name);
			if (iColIndex==-1)
			{
				iColIndex = objDataSet.Tables.IndexOf(name);
				if (iColIndex > 0)
					iColIndex += objDataSet.Tables[0].Columns.Count - 1;
				else
					iColIndex = -1;
			}
			return iColIndex;
		}
		
		public override bool GetBoolean(int i)
		{
			return Convert.ToBoolean(GetValue(i));
		}
		
		public override byte GetByte(int i)
		{
			return Convert.ToByte(GetValue(i));
		}
		
		public override long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length)
		{
			throw new NotImplementedException();
		}
		
		public override char GetChar(int i)
		{
			return Convert.ToChar(GetValue(i));
		}
		
		public override long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length)
		{
			throw new NotImplementedException();
		}
		
		public override System.Guid GetGuid(int i)
		{
			throw new NotImplementedException();
		}
		
		public override short GetInt16(int i)
		{
			return Convert.ToInt16(GetValue(i));
		}
		
		public override int GetInt32(int i)
		{
			return Convert.ToInt32(GetValue(i));
		}
		
		public override long GetInt64(int i)
		{
			return Convert.ToInt64(GetValue(i));
		}
		
		public override float GetFloat(int i)
		{
			return (float)Convert.ToDouble(GetValue(i));
		}
		
		public override double GetDouble(int i)
		{
			return Convert.ToDouble(GetValue(i));
		}
		
		public override string GetString(int i)
		{
			return Convert.ToString(GetValue(i));
		}
		
		public override decimal GetDecimal(int i)
		{
			return Convert.ToDecimal(GetValue(i));
		}
		
		public override DateTime GetDateTime(int i)
		{
			return Convert.ToDateTime(GetValue(i));
		}
		
		public override IDataReader GetData(int i)
		{
			throw new NotImplementedException();
		}
		
		public override bool IsDBNull(int i)
		{
			// Compares the reference against the DBNull.Value singleton.
			return GetValue(i)==System.DBNull.Value;
		}
		
		/// <summary>
		/// Clones the structure of a table into the target only if no table of that name is there.
		/// A same-name table already present is returned unchanged, in source table order.
		/// </summary>
		public override DataTable[] FillSchema(DataSet objDataSet)
		{
			DataTable[] objTables = new DataTable[this.objDataSet.Tables.Count];
			for (int i=0; i<objTables.Length; i++)
			{
				string sName = this.objDataSet.Tables[i].TableName;
				if (!objDataSet.Tables.Contains(sName))
					objDataSet.Tables.Add(this.objDataSet.Tables[i].Clone());
				objTables[i] = objDataSet.Tables[sName];
			}
			return objTables;
		}
		
		public override int FieldCount
		{
			// For example, 3 columns and 3 tables give 3 + 2 = 5 fields.
			get{ return objDataSet.Tables[0].Columns.Count + objDataSet.Tables.Count -1;}
		}
		
		public override void Close()
		{
			bOpen = false;
			bIsReady = false;
		}

		/// <summary>
		/// Reports whether another row remains, without advancing and without switching result
		/// sets. It throws once bOpen is false.
		/// </summary>
		public override bool NextResult()
		{
			if (!bOpen)
				throw new InvalidOperationException("Cursor is closed");
			return iActiveRow + 1 < Count;
		}
		
		/// <summary>
		/// Advances iActiveRow only when NextResult allows it, so after the last row the position
		/// stays put.
		/// </summary>
		public override bool Read()
		{
			if (NextResult())
			{
				bIsReady = true;
				iActiveRow++;
				return true;
			}
			else
				return false;
		}
	}
}
