/*
 * Abstract base for LightBase readers, holding the state that concrete readers share: whether the
 * reader is open, whether Read has positioned it, the highlight switch and tags, and an optional
 * connection. Indexers, enumeration and disposal are built on the abstract members, so a subclass
 * supplies values, navigation and Close.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Common;

namespace AlvoVex.Data.LightBaseProvider
{
	/// <summary>
	/// Creates a stream of forward-only LightBase data received as a result of an LightBect object.
	/// </summary>
	public abstract class LightBaseDataReader : System.Data.IDataReader, System.IDisposable, System.Collections.ICollection, System.Data.IDataRecord
	{
		/// <summary>
		/// Starts true, so a new reader reports open until a subclass's Close clears it.
		/// </summary>
		protected bool bOpen = true;
        /// <summary>
        /// Set by a subclass's first successful Read; CheckRows throws until then.
        /// </summary>
        protected bool bIsReady = false;
		protected bool bUseHighLight = false;
		protected string sStartTag = null;
		protected string sEndTag = null;
		/// <summary>
		/// Set by a subclass to a connection that is closed along with the reader; null for a
		/// reader without one.
		/// </summary>
		protected LightBaseConnection objConnection = null;
		private void Dispose(bool disposing) 
		{
			if(disposing)
			{
				try 
				{
					Close();
				} 
				catch(Exception e) 
				{
					// Any exception from Close is rethrown as a SystemException whose message
					// carries only the original type name.
					throw new System.SystemException("An exception of type " + e.GetType() + " was encountered while closing the LBDataReader.");
				}
			}
		}
		void System.IDisposable.Dispose() 
		{
			Dispose(true);
			// After an explicit Dispose the finalizer is suppressed, so a subclass finalizer does
			// not run Close again.
			GC.SuppressFinalize(this);
		}
		protected LightBaseDataReader()
		{				
		}
		internal abstract ObjectMap.AttributeCollection Members{ get; }
        protected void CheckRows()
        {
            if(!bIsReady)
            {
                throw new LightBaseException("No rows fetched. Use Read() to fetch a row");
            }
        }
		
		public string HighLightStartTag
		{
			get {
				return sStartTag;
			}
			set {
				sStartTag = value;
			}
		}

		public string HighLightEndTag
		{
			get {
				return sEndTag;
			}
			set	{
				sEndTag = value;
			}
		}

		public bool UseHighLight
		{
			get {
				return bUseHighLight;
			}
			set {					
					bUseHighLight = value;
					// The default tags <b> and </b> are filled in only where none were set;
					// turning highlighting off keeps the tags.
					if(bUseHighLight)
					{
						if(sStartTag == null)
							sStartTag = "<b>";
						if(sEndTag == null)
							sEndTag = "</b>";
					}
				}
		}
		
		public void CopyTo(Array array, int index) 
		{
			throw new NotImplementedException("Copy to not implemented yet.");		
		}
		public object SyncRoot 
		{
			get {
					return null;
				}
		}
		
		public DataTable GetSchemaTable()
		{			
			throw new System.NotSupportedException ("try FillSchema method");
		}		
		public abstract string ExtentName{get;}
		public abstract string ExtentDescription{get;}
		public IEnumerator GetEnumerator()
		{			
			// DbEnumerator moves by calling Read on this reader, so enumerating consumes the rows.
			return new DbEnumerator(this);
		}
		public int Depth
		{
			get	{
					return 0;
				}
		}
		public bool IsClosed
		{
			get	{
						return !this.bOpen;
                    }
		}
		public int RecordsAffected
		{
			get {
					return -1;
				}
		}
		public bool IsSynchronized
		{
			get	{
					return false;
				}
		}
		
		public abstract DataTable[] FillSchema(DataSet objDataSet);
		
		/// <summary>
		/// Finds the key data field.
		/// </summary>
		internal abstract string FindKey();
		
		public abstract int Count {get;}
		public abstract string GetName(int i);        
		public abstract string GetDataTypeName(int i);
		public abstract Type GetFieldType(int i);
		public abstract string GetFieldDescription(int i);
		public abstract object GetValue(int i);
		public abstract object GetHighLightedValue(int i);
		public object this [ int i ] 
		{
			get	{					
					return GetValue(i);
				}
		}
        public object this[ string name ]
		{
			get {
					// Resolved through GetOrdinal and then GetValue, so the same name lookup, Read
					// check and highlighting apply.
					return this[GetOrdinal(name)];
				}
		}
		public abstract int GetValues(object[] values);
		public abstract int GetOrdinal(string name);
		public abstract bool GetBoolean(int i);
		public abstract byte GetByte(int i);
		public abstract long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length);
		public abstract char GetChar(int i);
		public abstract long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length);
		public abstract System.Guid GetGuid(int i);
		public abstract Int16 GetInt16(int i);
		public abstract Int32 GetInt32(int i);
		public abstract Int64 GetInt64(int i);
		public abstract float GetFloat(int i);
		public abstract double GetDouble(int i);
		public abstract string GetString(int i);
		public abstract decimal GetDecimal(int i);
		public abstract DateTime GetDateTime(int i);
		public abstract IDataReader GetData(int i);
		public abstract bool IsDBNull(int i);

		//wait for the particular implementation
		//of classes to decide how these methods
		//should be handled.
		public abstract int FieldCount{get;}
		public abstract void Close();
		public abstract bool NextResult();
		public abstract bool Read();
	}
}
