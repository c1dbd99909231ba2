/*
 * Raised when a gradient is requested with fewer than two levels.
 */
using System;

namespace AlvoVex.Drawing
{
    public class InvalidLevelNumberException : Exception
    {
        public InvalidLevelNumberException(String message)
            : base(message)
        { }
    }
}
