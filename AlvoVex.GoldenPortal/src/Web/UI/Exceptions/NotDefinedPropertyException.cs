/*
 * Records a missing property name and builds Message from it, because the base constructor
 * receives no message text.
 */
using System;

namespace AlvoVex.GoldenPortal.Web.UI.Exceptions
{
	public class NotDefinedPropertyException : Exception
	{
		private string sPropertyName = "";

		public NotDefinedPropertyException(string sPropertyName)
		{
			this.sPropertyName = sPropertyName;
		}

		public override string Message
		{
			get
			{
				return "Este(a) propriedade/atributo/campo não está presente neste objeto: '" + sPropertyName + "'";
			}
		}
	}
}
