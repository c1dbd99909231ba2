/*
 * Holds one command parameter as a plain set of properties: a name, a DbType that defaults to
 * Object, an optional source column and row version, and a value. Direction is fixed at Input, and
 * IsNullable is always true with no setter. Precision, Scale and Size throw NotSupportedException
 * on both get and set.
 */
using System;
using System.Data;

namespace AlvoVex.Data.LightBaseProvider
{
	/// <summary>
	/// Summary description for LightBaseParameter.
	/// </summary>
	public class LightBaseParameter : IDbDataParameter
	{
		#region Private fields
		private string m_sParamName;
		private string				m_sSourceColumn;
		private object				m_value;
		/// <summary>
		/// Object is kept when a constructor takes no type; nothing here checks Value against this
		/// type.
		/// </summary>
		private DbType				m_dbType = DbType.Object;
		private ParameterDirection	m_direction = ParameterDirection.Input;
		private bool				m_fNullable = true;
		private DataRowVersion		m_sourceVersion = DataRowVersion.Current;
		#endregion
		#region LightBaseParameters
		/// <summary>
		/// An unset parameter starts as DBNull rather than null, as the typed constructors also do.
		/// </summary>
		public LightBaseParameter()
		{
			//set DB null
			Value = DBNull.Value;
		}
		public LightBaseParameter(string parameterName, DbType type)
		{
			m_sParamName = parameterName;
			m_dbType =type;
			//set DB null
			Value = DBNull.Value;
		}
		/// <summary>
		/// The value is stored as given, so a null passed here stays null and does not become
		/// DBNull.
		/// </summary>
		public LightBaseParameter(string parameterName, object value)
		{
			m_sParamName = parameterName;
			Value = value;
		}
		public LightBaseParameter(string parameterName, 
			DbType dbType, string sourceColumn)
		{
			m_sParamName = parameterName;
			m_dbType = dbType;
			m_sSourceColumn = sourceColumn;
			m_value=DBNull.Value;
		}
		#endregion
		#region IDbParameter methods
		public DbType DbType 
		{
			get
			{
				return m_dbType;
			}
			set
			{
				m_dbType = value;
			}
		}
		public ParameterDirection Direction 
		{
			get
			{
				return m_direction;
			}
			// Setting any direction throws, even Input, so the field always keeps its Input
			// default.
			set
			{
				throw new NotSupportedException("All parameters are input only!");
			}
		}

		public bool IsNullable 
		{
			get
			{
				return m_fNullable;
			}
		}
		public string ParameterName
		{
			get 
			{
				return m_sParamName;
			}
			set
			{
				m_sParamName=value;
			}
		}
		public string SourceColumn 
		{
			get
			{
				return m_sSourceColumn;
			}
			set
			{
				m_sSourceColumn = value;
			}
		}

		public DataRowVersion SourceVersion 
		{
			get
			{
				return m_sourceVersion;
			}
			set
			{
				m_sourceVersion = value;
			}
		}
		public object Value
		{
			get
			{
				return m_value ;
			}
			set
			{
				m_value = value;
			}
		}
		public byte Precision
		{
			get 
			{
				throw(new NotSupportedException());
			}
			set 
			{
				throw(new NotSupportedException());
			}
		}
		public byte Scale
		{
			get 
			{
				throw(new NotSupportedException());
			}
			set 
			{
				throw(new NotSupportedException());
			}
		}
		public int Size
		{
			get 
			{
				throw(new NotSupportedException());
			}
			set 
			{
				throw(new NotSupportedException());
			}
		}
		#endregion
	}
}
