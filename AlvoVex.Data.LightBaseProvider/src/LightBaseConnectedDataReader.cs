/*
 * Exposes one ObjectCursor as an IDataReader, taking field metadata, values and row count straight
 * from the cursor's Members and properties. Read must be called before GetValue, because the first
 * Read orders the cursor and sets bIsReady, which CheckRows requires. When highlighting is on,
 * GetValue returns each member's value wrapped in the start and end tags kept by the base class.
 * Close releases the cursor and, for a reader built with a connection, closes that connection too.
 */
using System;
using System.Data;
using LBCOMLib;
using AlvoVex.Data.LightBaseProvider.ObjectMap;

namespace AlvoVex.Data.LightBaseProvider
{
	/// <summary>
	/// Reader which is connected to the Light base.
	/// </summary>
	public sealed class LightBaseConnectedDataReader : LightBaseDataReader
	{
        /// <summary>
        /// Close clears this, so a second Close skips straight to marking the reader closed.
        /// </summary>
        private ObjectCursor objCursor=null;
        		
		internal LightBaseConnectedDataReader(ObjectCursor resultset)
		{
			objCursor = resultset;
		}
		
		/// <summary>
		/// With a connection given, Close also closes that connection.
		/// </summary>
		internal LightBaseConnectedDataReader(ObjectCursor resultset, LightBaseConnection connection)
		{
			this.objCursor = resultset;
			this.objConnection = connection;
		}
		/// <summary>
		/// The finalizer calls Close only for a reader without a connection; a reader tied to a
		/// connection leaves its cursor and session to that connection.
		/// </summary>
		~LightBaseConnectedDataReader()
		{
			if (objConnection == null)
				Close();
		}
		internal override AttributeCollection Members
		{
			get {
				return objCursor.Members;
				}
		}
		public override string ExtentName
		{
			get {
					return objCursor.ExtentName;
				}
		}
		public override string ExtentDescription
		{
			get	{					
					return objCursor.Description;
				}
		}
		
		public override DataTable[] FillSchema(DataSet objDataSet)
		{				
			return objCursor.FillSchema(objDataSet, true);
		}
		
		/// <summary>
		/// Finds the key data field.  This method searches the col.
		/// </summary>
		internal override string FindKey()
		{
			// A member named OID wins over any cursor key. Otherwise a non-empty KeyMember is
			// used, and only when both are missing is the key taken from the cursor's
			// AddKeyMember.
			if(Members.Contains("OID"))
				return "OID";
			string sKeyName = objCursor.KeyMember;
			if(sKeyName!="")
				return sKeyName;
			return AddKeyMember();                
		}
		internal string AddKeyMember()
		{
			return objCursor.AddKeyMember();
		}		
        #region helper methods
        internal void AddMember( string sMemberName)
		{
            objCursor.AddMember(sMemberName);						
		}		
        //helper 
		public override object GetHighLightedValue(int i)
		{
			// Uses the current tags even when UseHighLight is off; they stay null until set or
			// until UseHighLight is turned on.
			return Members[i].GetHighLightedValue(sStartTag, sEndTag);
		}

		internal ObjectCursor Cursor
		{
			get {
					return objCursor;
				}
		}
        #endregion

        #region IDataReader implementation
        public override void Close() 
		{
			// The null check lets Close run more than once; the connection is closed only on the
			// call that releases the cursor.
			if ( this.objCursor != null) 
			{				
				objCursor.Close();
				objCursor = null;
				
				if ( objConnection != null) 
				{
					objConnection.Close();
				}
			}
			bOpen = false;
		}

		// Move to the next result set
		public override bool NextResult() 
		{			
			// Advances the same cursor that Read does, so it moves to the next object rather than
			// to a separate result set.
			return objCursor.NextObject();
		}

		// Move to the next record
		public override bool Read() 
		{		
			// An empty cursor always yields false. Eof is consulted only after the first call,
			// because the first record needs no step.
			if((bIsReady && objCursor.Eof) || !objCursor.HasRecords)
			{				
				return false;																
			}
			
			// The first successful call orders the cursor and reports its current record without
			// advancing; later calls advance with NextObject.
			if(!bIsReady)
            {
                objCursor.Order();
				bIsReady = true;
				return true;
			}
			
			return objCursor.NextObject();
			
		}

		public override int FieldCount 
		{
			get {
					return objCursor.Members.Count;
				}
		}
		public override string GetName(int i)
		{
			return objCursor.Members[i].Name;
		}
		public override string GetDataTypeName(int i)
		{
			return objCursor.Members[i].DataTypeName; 
		}

		public override Type GetFieldType(int i) {
			return objCursor.Members[i].DataType;
		}

		public override string GetFieldDescription(int i) {
			return objCursor.Members[i].Description;
		}
        //get value
		public override object GetValue(int i) 
		{
            // Only GetValue checks for a prior Read; the typed getters below read the member's
            // Value directly and never apply highlighting.
            CheckRows();
			if(!bUseHighLight)
			{				
				return objCursor.Members[i].Value;
			}
			IObjectMember member = objCursor.Members[i];
			return member.GetHighLightedValue(sStartTag, sEndTag);
		}
		
		public override int GetValues(object[] values) 
		{
			int i = 0;
			// Copies min(values.Length, FieldCount) values: a 3-slot array over 5 fields fills 3
			// and returns 3. Each value goes through GetValue, so highlighting applies.
			for (int j=0; i < values.Length && j < objCursor.Members.Count; ++i,++j) 
			{
				values[i] = GetValue(j);
			}
			return i;
		}

		public override int GetOrdinal(string name) 
		{
			for(int i=0; i < objCursor.Members.Count; i++) 
			{
				// Returns the first name that matches under the current culture, ignoring case,
				// kana type and width, so "NAME" finds "Name".
				if (_cultureAwareCompare(name, objCursor.Members[i].Name) == 0) 
				{					
					return i;
				}
			}
			throw new IndexOutOfRangeException("Could not find specified column in results: " + name);
		}
        #endregion

        #region get methods
        public override bool GetBoolean(int i)
		{			
            return Convert.ToBoolean(objCursor.Members[i].Value);
		}
        public override byte GetByte(int i)
		{
			throw new System.NotSupportedException("GetByte not supported.");
		}
		public override long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length)
		{						
			throw new System.NotSupportedException("GetBytes not supported.");
		}
		public override char GetChar(int i)
		{
			return Convert.ToChar(objCursor.Members[i].Value);
		}
		
		public override long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset,int length)
		{
			throw new System.NotSupportedException("GetChars not supported.");
		}
		public override System.Guid GetGuid(int i)
		{
			throw new System.NotSupportedException("GetGuid not supported.");
		}
		public override Int16 GetInt16(int i)
		{
			return Convert.ToInt16(objCursor.Members[i].Value);
		}
		
		public override Int32 GetInt32(int i) {
			return Convert.ToInt32(objCursor.Members[i].Value);
		}

		public override Int64 GetInt64(int i) {
			return Convert.ToInt64(objCursor.Members[i].Value);
		}

		public override float GetFloat(int i) {
			// Converted through double and then narrowed, so values beyond float range become
			// infinity.
			return (float)Convert.ToDouble(objCursor.Members[i].Value);
		}

		public override double GetDouble(int i) {
			return Convert.ToDouble(objCursor.Members[i].Value);
		}

		public override string GetString(int i) {
			// DBNull.Value gives an empty string here, while a null Value throws.
			return objCursor.Members[i].Value.ToString();
		}

		public override Decimal GetDecimal(int i) {
			return Convert.ToDecimal(objCursor.Members[i].Value);
		}

		public override DateTime GetDateTime(int i) {
			return Convert.ToDateTime(objCursor.Members[i].Value);
		}

		public override IDataReader GetData(int i) {
			throw new System.NotSupportedException("GetData not supported.");
		}

		public override bool IsDBNull(int i) {
			// A reference comparison against the DBNull singleton, so a plain null Value counts as
			// not null.
			return (objCursor.Members[i].Value == DBNull.Value);
		}
		
		// Utility to do special sort of string compare
		private int _cultureAwareCompare(string strA, string strB) {
			return System.Globalization.CultureInfo.CurrentCulture.CompareInfo.Compare(strA, strB, 
				System.Globalization.CompareOptions.IgnoreKanaType | System.Globalization.CompareOptions.IgnoreWidth | System.Globalization.CompareOptions.IgnoreCase);
		}
        #endregion

        public override int Count
		{
			get	{
					return objCursor.Count;
				}
		}  

       
    }
}
