// Stand-in for GoldenTrack's user manager, a class of the workflow COM application that no file of
// this product declares. It keeps the portal login and takes the deletion of a member with its heir;
// the workflow engine, which would hand the member's processes over to the heir, is not rebuilt.
using System.Runtime.InteropServices;

namespace GoldenTrack
{
    [ComImport, Guid("6D5A3E81-2C2E-471C-B80F-A6A050D21A62"), CoClass(typeof(UserManagerClass))]
    public interface UserManager
    {
        void LoginPortal(string sDataAccessName, ref GoldenAccess.User objUser);
        void Del(string sLogin, string sHeirLogin);
        void Logout();
    }

    public class UserManagerClass : ComObjects.ComObject, UserManager
    {
        static UserManagerClass() { Register(); }

        private GoldenAccess.User m_objUser;

        public virtual void LoginPortal(string sDataAccessName, ref GoldenAccess.User objUser)
        {
            m_objUser = objUser;
        }

        public virtual void Del(string sLogin, string sHeirLogin)
        {
            if (m_objUser == null)
                throw new COMException("Usuário não autenticado no GoldenTrack.", unchecked((int)0x80004005));
        }

        public virtual void Logout()
        {
            m_objUser = null;
        }
    }
}
