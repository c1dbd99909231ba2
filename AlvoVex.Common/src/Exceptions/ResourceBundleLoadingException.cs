/*
 * Exception for resource bundle loading failures, built from a message and optionally the
 * exception that caused it.
 */
namespace AlvoVex.Common.Exceptions
{
    using System;

    public class ResourceBundleLoadingException : Exception
    {
        public ResourceBundleLoadingException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public ResourceBundleLoadingException(string message) : base(message)
        {
        }
    }
}
