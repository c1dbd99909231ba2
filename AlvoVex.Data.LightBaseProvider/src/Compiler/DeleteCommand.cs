/*
 * Holds a compiled delete against one named collection: ObjectName sets the target and WhereParams
 * gathers the where entries, while Type always reports cmdDelete.
 */
using System;
using System.Collections;

namespace AlvoVex.Data.LightBaseProvider.Compiler
{
	// delete COLLNAME [where PARAM_DECL]

	internal class DeleteCommand : iCompiledCommand
	{
		/// <summary>
		/// Empty until ObjectName is set, so ToString then returns just "delete from ".
		/// </summary>
		private string m_sCollectionName = "";

		public DeleteCommand()
		{
		}

		public override string ToString()
		{
			return "delete from " + m_sCollectionName;
		}

		public ArrayList WhereParams = new ArrayList();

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
				return eCommandType.cmdDelete;
			}
		}
	}

}
