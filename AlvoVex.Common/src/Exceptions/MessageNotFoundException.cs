/*
 * Exception thrown by ResourceBundle when no node matches a message key.
 */
using System;

namespace AlvoVex.Common.Exceptions
{
    public class MessageNotFoundException : Exception
    {
        public MessageNotFoundException(string message) : base(message) {}
    }
}
