/*
 * Receives __UserManager event calls and forwards each one to the matching delegate field. The ref
 * argument is passed through, so a handler can change the value the caller sees.
 */
using System.Runtime.InteropServices;
namespace GoldenTrack
{
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class __UserManager_SinkHelper : __UserManager
    {
        public int m_dwCookie;
        public __UserManager_ValueEventHandler m_ValueDelegate;
        public __UserManager_IsValidEventHandler m_IsValidDelegate;
        public void Value(string a_sName, ref string a_sValue)
        {
            // With no handler attached, the call does nothing and a_sValue stays as the caller
            // passed it.
            if (m_ValueDelegate != null)
            {
                m_ValueDelegate(a_sName, ref a_sValue);
            }
        }

        public void IsValid(string a_sName, ref bool a_bValid)
        {
            if (m_IsValidDelegate != null)
            {
                m_IsValidDelegate(a_sName, ref a_bValid);
            }
        }
        //constructor
        internal __UserManager_SinkHelper()
        {
            m_dwCookie = 0;
            m_ValueDelegate = null;
            m_IsValidDelegate = null;
            }
    }
}
