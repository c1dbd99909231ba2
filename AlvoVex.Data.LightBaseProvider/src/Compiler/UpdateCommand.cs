/*
 * Holds a compiled update of one named collection: FieldsList and ValuesList hold field names and
 * values, WhereParams the where entries, and Type always reports cmdUpdate.
 */
using System;
using System.Collections;
using System.Collections.Specialized;


namespace AlvoVex.Data.LightBaseProvider.Compiler
{
	internal class UpdateCommand : iCompiledCommand
	{
		private string m_sCollectionName = "";

		public ArrayList WhereParams;

		public StringCollection FieldsList;
		public ArrayList ValuesList;

		/// <summary>
		/// All three lists are created here, so a new command never exposes a null list unless a
		/// caller replaces one.
		/// </summary>
		public UpdateCommand()
		{
		    WhereParams = new ArrayList();

			FieldsList = new StringCollection();
			ValuesList = new ArrayList();
		}

		public override string ToString()
		{
			return "update " + m_sCollectionName;
		}

		public string ObjectName
		{
			get
			{
				return m_sCollectionName;
			}
			set
			{
				m_sCollectionName = value;
			}
		}

		public eCommandType Type
		{
			get
			{
				return eCommandType.cmdUpdate;
			}
		}
	}
}
