using System;
using System.Data;
using System.Globalization;
using LBCOMLib;
using AlvoVex.Data.LB.Exceptions;

namespace AlvoVex.Data.LB
{
	/// <summary>
	/// Reads and writes one LightBase base as a DataSet table named after the base, one column per
	/// field (the first repetition of a repeating field). The connection string is
	/// server=...;user=...;password=...;udb=...;basename=...; each failure throws LBException with
	/// LightBase's message and code.
	/// </summary>
	public class LBDataAdapter
	{
		private LBCOM_Session objSession;
		private LBCOM_Base objBase;
		private string sBaseName = "";
		private string sKeyField = "";
		private QBF objQBF = new QBF();

		public LBDataAdapter()
		{
		}

		/// <summary>
		/// The field that identifies a record when Update writes or deletes it.
		/// </summary>
		public string KeyField
		{
			get { return this.sKeyField; }
			set { this.sKeyField = value; }
		}

		public QBF QBF
		{
			get { return this.objQBF; }
		}

		public void OpenConection(string sConnectionString)
		{
			string sServer = "", sUser = "", sPassword = "", sUdb = "";

			foreach (string sPart in sConnectionString.Split(';'))
			{
				int iEqual = sPart.IndexOf('=');
				if (iEqual == -1)
					continue;

				string sValue = sPart.Substring(iEqual + 1).Trim();
				switch (sPart.Substring(0, iEqual).Trim().ToLower())
				{
					case "server": sServer = sValue; break;
					case "user": sUser = sValue; break;
					case "password": sPassword = sValue; break;
					case "udb": sUdb = sValue; break;
					case "basename": this.sBaseName = sValue; break;
				}
			}

			this.objSession = new LBCOM_SessionClass();
			if (!this.objSession.Login(sUser, sPassword, sUdb, sServer))
			{
				LBException objException = new LBException(this.objSession.ErrorDescription, this.objSession.ErrorCode);
				this.objSession = null;
				throw objException;
			}

			this.objBase = this.objSession.OpenBase(this.sBaseName, false, false);
			if (this.objBase == null)
			{
				LBException objException = new LBException(this.objSession.ErrorDescription, this.objSession.ErrorCode);
				this.CloseConection();
				throw objException;
			}
		}

		/// <summary>
		/// Closes the base and the session; does nothing when they are not open.
		/// </summary>
		public void CloseConection()
		{
			if (this.objBase != null)
				this.objBase.Close();
			if (this.objSession != null)
				this.objSession.Logout();

			this.objBase = null;
			this.objSession = null;
		}

		/// <summary>
		/// Adds to the base's table the records that meet the QBF criteria; returns how many.
		/// </summary>
		public int Fill(DataSet objDataSet)
		{
			DataTable objTable = objDataSet.Tables[this.sBaseName];
			if (objTable == null)
				objTable = objDataSet.Tables.Add(this.sBaseName);

			LBCOM_Collection<LBCOM_Field> objFields = this.objBase.FieldList;
			for (int i = 1; i <= objFields.Count; i++)
			{
				if (!objTable.Columns.Contains(objFields.Item(i).Alias))
					objTable.Columns.Add(objFields.Item(i).Alias, GetColumnType(objFields.Item(i).Type));
			}

			// -303 is a query that found nothing.
			if (!this.objBase.RunQuery(this.objQBF.ToString()))
			{
				if (this.objBase.ErrorCode == -303)
					return 0;
				throw new LBException(this.objBase.ErrorDescription, this.objBase.ErrorCode);
			}

			int iRecords = this.objBase.Records;
			this.objBase.FirstRecord();
			for (int iRecord = 0; iRecord < iRecords; iRecord++)
			{
				DataRow objRow = objTable.NewRow();
				for (int i = 1; i <= objFields.Count; i++)
				{
					objRow[objFields.Item(i).Alias] = GetValue(objFields.Item(i));
				}
				objTable.Rows.Add(objRow);
				this.objBase.NextRecord();
			}

			objTable.AcceptChanges();
			return iRecords;
		}

		/// <summary>
		/// Writes the base's table: appends the added rows (the base numbers their autonumbered
		/// fields, and the numbers are put back in the rows), and saves or deletes the modified or
		/// deleted rows found by KeyField. Returns how many rows were written.
		/// </summary>
		public int Update(DataSet objDataSet)
		{
			DataTable objTable = objDataSet.Tables[this.sBaseName];
			int iUpdated = 0;

			foreach (DataRow objRow in objTable.Rows)
			{
				switch (objRow.RowState)
				{
					case DataRowState.Added:
						this.objBase.ClearRecord();
						this.SetValues(objRow, true);
						this.Check(this.objBase.AppendRecord());
						foreach (DataColumn objColumn in objTable.Columns)
						{
							LBCOM_Field objField = this.objBase.FieldByName(objColumn.ColumnName);
							if (objField != null && objField.IsAutoNumbered)
								objRow[objColumn] = GetValue(objField);
						}
						break;
					case DataRowState.Modified:
						this.GoToKey(objRow[this.sKeyField, DataRowVersion.Original]);
						this.SetValues(objRow, false);
						this.Check(this.objBase.SaveRecord());
						this.objBase.ReleaseRecord();
						break;
					case DataRowState.Deleted:
						this.GoToKey(objRow[this.sKeyField, DataRowVersion.Original]);
						this.Check(this.objBase.DeleteRecord());
						break;
					default:
						continue;
				}
				iUpdated++;
			}

			objTable.AcceptChanges();
			return iUpdated;
		}

		/// <summary>
		/// Makes the record whose key field holds objKey the current one, locked.
		/// </summary>
		private void GoToKey(object objKey)
		{
			QBF objKeyQBF = new QBF();
			objKeyQBF.Add(this.sKeyField, Convert.ToString(objKey, CultureInfo.InvariantCulture));
			this.Check(this.objBase.RunQuery(objKeyQBF.ToString()));
			this.Check(this.objBase.LockRecord());
		}

		private void SetValues(DataRow objRow, bool bNew)
		{
			foreach (DataColumn objColumn in objRow.Table.Columns)
			{
				LBCOM_Field objField = this.objBase.FieldByName(objColumn.ColumnName);
				if (objField == null || (bNew && objField.IsAutoNumbered))
					continue;

				object objValue = objRow[objColumn];
				if (objValue == DBNull.Value)
					objField.SetEmpty(1);
				else if (objValue is DateTime)
					objField.set_String(1, ((DateTime)objValue).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
				else if (objValue is TimeSpan)
					objField.set_String(1, ((TimeSpan)objValue).ToString(@"hh\:mm\:ss", CultureInfo.InvariantCulture));
				else if (objValue is bool)
					objField.set_Bool(1, (bool)objValue);
				else
					objField.set_String(1, Convert.ToString(objValue, CultureInfo.InvariantCulture));
			}
		}

		private void Check(bool bResult)
		{
			if (!bResult)
				throw new LBException(this.objBase.ErrorDescription, this.objBase.ErrorCode);
		}

		private static Type GetColumnType(LBWFieldType eType)
		{
			switch (eType)
			{
				case LBWFieldType.lbwFieldLong: return typeof(int);
				case LBWFieldType.lbwFieldDouble:
				case LBWFieldType.lbwFieldCurrency: return typeof(double);
				case LBWFieldType.lbwFieldDate: return typeof(DateTime);
				case LBWFieldType.lbwFieldTime: return typeof(TimeSpan);
				case LBWFieldType.lbwFieldBool: return typeof(bool);
				default: return typeof(string);
			}
		}

		/// <summary>
		/// The first repetition as its column type, or DBNull when it is empty.
		/// </summary>
		private static object GetValue(LBCOM_Field objField)
		{
			if (objField.get_IsEmpty(1))
				return DBNull.Value;

			switch (objField.Type)
			{
				case LBWFieldType.lbwFieldLong: return objField.get_Long(1);
				case LBWFieldType.lbwFieldDouble:
				case LBWFieldType.lbwFieldCurrency: return objField.get_Double(1);
				case LBWFieldType.lbwFieldDate: return DateTime.ParseExact(objField.get_String(1), new string[] { "d/M/yyyy", "d/M/yy" }, CultureInfo.InvariantCulture, DateTimeStyles.None);
				case LBWFieldType.lbwFieldTime: return DateTime.ParseExact(objField.get_String(1), new string[] { "H:m:s", "H:m" }, CultureInfo.InvariantCulture, DateTimeStyles.None).TimeOfDay;
				case LBWFieldType.lbwFieldBool: return objField.get_Bool(1);
				default: return objField.get_String(1);
			}
		}
	}
}
