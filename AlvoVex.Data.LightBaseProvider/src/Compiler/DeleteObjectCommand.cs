/*
 * Carries one object name tagged with cmdDeleteObject as its Type; unlike the collection commands,
 * the name defaults to null rather than an empty string.
 */
using System;


namespace AlvoVex.Data.LightBaseProvider.Compiler
{
	internal class DeleteObjectCommand : iCompiledCommand
	{
		private string m_sObjectName = null;
		public string ObjectName
		{
			get
			{
				return m_sObjectName;
			}
			set
			{
				m_sObjectName = value;
			}
		}

		public eCommandType Type
		{
			get
			{
				return eCommandType.cmdDeleteObject;
			}
		}

		public DeleteObjectCommand()
		{
		}
	}
}
