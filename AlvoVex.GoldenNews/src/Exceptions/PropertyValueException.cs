/*
 * Exception type that passes its message, and optionally the exception that caused it, to the base
 * Exception.
 */
using System;

namespace AlvoVex.GoldenNews.Exceptions
{
    public class PropertyValueException : Exception
    {
        public PropertyValueException(String sMessage) : base(sMessage) { }
        public PropertyValueException(String sMessage, Exception innerException) : base(sMessage, innerException) { }
    }
}
