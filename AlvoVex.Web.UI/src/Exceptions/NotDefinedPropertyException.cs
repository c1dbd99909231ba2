/*
 * Exception that carries the name of a value that was not found and reports it, in quotes, in a
 * Portuguese message.
 */
namespace AlvoVex.Web.UI.Exceptions
{
    using System;

    public class NotDefinedPropertyException : Exception
    {
        private string sPropertyName = "";

        public NotDefinedPropertyException(string sPropertyName)
        {
            this.sPropertyName = sPropertyName;
        }

        public override string Message
        {
            get { return "Este(a) propriedade/atributo/campo não está presente neste objeto: '" + sPropertyName + "'"; }
        }
    }
}
