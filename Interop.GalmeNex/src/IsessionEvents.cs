/*
 * Managed side of a COM session's event source. It declares an interface that adds and removes
 * handlers for the value and IsValid events, their delegates, and a sink that forwards each
 * callback to its delegate. Both events pass a string and a by-ref value that the handler can set,
 * so the answer travels back to the caller through p1. The request interface, with decoding of
 * form data and multipart bytes, sits in the same file.
 */
namespace GalmeNex
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>The session's events as the event provider adds and removes them.</summary>
    public interface IsessionEvents_Event
    {
        void add_value(IsessionEvents_valueEventHandler value);
        void remove_value(IsessionEvents_valueEventHandler value);
        void add_IsValid(IsessionEvents_IsValidEventHandler IsValid);
        void remove_IsValid(IsessionEvents_IsValidEventHandler IsValid);
    }

    public delegate void IsessionEvents_valueEventHandler(string p0, ref string p1);

    public delegate void IsessionEvents_IsValidEventHandler(string p0, ref bool p1);

    /// <summary>One advised sink; hands each event on to its delegate.</summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IsessionEvents_SinkHelper
    {
        /// <summary>
        /// Cookie of the connection point for this sink.
        /// </summary>
        public int m_dwCookie;
        public IsessionEvents_valueEventHandler m_valueDelegate;
        public IsessionEvents_IsValidEventHandler m_IsValidDelegate;

        internal IsessionEvents_SinkHelper()
        {
        }

        public void value(string p0, ref string p1)
        {
            // With no delegate attached, the call returns and p1 keeps the value the caller passed
            // in.
            if (this.m_valueDelegate != null)
            {
                this.m_valueDelegate(p0, ref p1);
            }
        }

        public void IsValid(string p0, ref bool p1)
        {
            if (this.m_IsValidDelegate != null)
            {
                this.m_IsValidDelegate(p0, ref p1);
            }
        }
    }

    /// <summary>The request that Golden.Request.LBRequest hands out.</summary>
    public interface request
    {
        string Method { get; set; }
        void Clear();
        void Decode(string sData);
        void MultiPartDecode(byte[] btData);
    }
}
