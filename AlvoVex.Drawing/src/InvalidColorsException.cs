/*
 * Raised when a gradient's endpoint colors cannot be parsed as hex.
 */
using System;

namespace AlvoVex.Drawing
{
    public class InvalidColorsException : Exception
    {
        public InvalidColorsException(String message)
            : base(message)
        { }
    }
}
