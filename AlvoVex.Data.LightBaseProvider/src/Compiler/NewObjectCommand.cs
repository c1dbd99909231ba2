/*
 * Describes creating an object in a named extent: ObjectName holds the extent name, Values
 * collects keyed entries, and Type always reports cmdCreateObject.
 */
using System;
using System.Collections;


namespace AlvoVex.Data.LightBaseProvider.Compiler
{
	internal class NewObjectCommand : iCompiledCommand
	{
		public NewObjectCommand()
		{
		}

		private string m_sExtentName = null;
		public string ObjectName
		{
			get
			{
				return m_sExtentName;
			}
			set
			{
				m_sExtentName = value;
			}
		}


		public eCommandType Type
		{
			get
			{
				return eCommandType.cmdCreateObject;
			}
		}

		public override string ToString()
		{
			// With no name set the field is null, which concatenation treats as empty, giving
			// "{...}".
			return m_sExtentName + "{...}";
		}

		public Hashtable Values = new Hashtable();
	}
}
