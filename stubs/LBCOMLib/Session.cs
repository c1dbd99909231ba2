// Stand-in for the LightBase COM library (LBCOMLib): the session and the catalog of servers, udbs
// and users, read from the data folder (see Storage.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace LBCOMLib
{
    /// <summary>Error code and text of the last call, as the library reports them.</summary>
    public abstract class LBCOM_ErrorSource : ComObjects.ComObject
    {
        private int code;
        private string text = "";

        public int ErrorCode
        {
            get { return code; }
        }

        public string ErrorDescription
        {
            get { return text; }
        }

        internal bool Fail(int errorCode, string description)
        {
            code = errorCode;
            text = description;
            return false;
        }

        internal bool Ok()
        {
            code = 0;
            text = "";
            return true;
        }
    }

    public class LBCOM_Session : LBCOM_ErrorSource
    {
        static LBCOM_Session() { Register(); }

        private string folder;
        private string login;

        public bool Login(string user, string password, string udb, string server)
        {
            if (Storage.DataFolder == null)
                return Fail(-101, "LightBase data folder not configured (appSetting LightBaseDataFolder or LIGHTBASE_DATA)");
            string udbFolder = Storage.UdbFolder(server, udb);
            if (udbFolder == null)
                return Fail(-102, "Server or UDB not found: " + server + "/" + udb);
            XmlElement entry = FindUser(udbFolder, user);
            if (entry == null || entry.GetAttribute("password") != (password ?? ""))
                return Fail(-103, "Invalid user or password");
            folder = udbFolder;
            login = entry.GetAttribute("name");
            return Ok();
        }

        public bool Logout()
        {
            if (folder == null)
                return Fail(-104, "Not logged in");
            folder = null;
            return Ok();
        }

        public bool IsLogged()
        {
            return folder != null;
        }

        public LBCOM_Base OpenBase(string name, bool exclusive, bool readOnly)
        {
            string path = BasePath(name);
            if (path == null)
                return null;
            Ok();
            return new LBCOM_Base(Storage.Open(path));
        }

        public bool CreateBase(LBCOM_BaseStruct structure)
        {
            if (folder == null)
                return Fail(-104, "Not logged in");
            if (Storage.Find(folder, structure.Alias + ".lbb", false) != null)
                return Fail(-202, "Base already exists: " + structure.Alias);
            BaseData data = new BaseData();
            data.Path = Path.Combine(folder, structure.Alias + ".lbb");
            data.Name = structure.Alias;
            data.Owner = login;
            structure.CopyTo(data);
            data.Save();
            return Ok();
        }

        public bool UpdateBaseStruct(LBCOM_BaseStruct structure)
        {
            string path = BasePath(structure.Alias);
            if (path == null)
                return false;
            BaseData data = Storage.Open(path);
            lock (data)
            {
                structure.CopyTo(data);
                foreach (Record rec in data.Records)
                    foreach (int id in new List<int>(rec.Values.Keys))
                        if (data.FieldById(id) == null)
                            rec.Values.Remove(id);
                data.Save();
            }
            return Ok();
        }

        public bool DestroyBase(string name)
        {
            string path = BasePath(name);
            if (path == null)
                return false;
            File.Delete(path);
            Storage.Forget(path);
            return Ok();
        }

        public LBCOM_BaseStruct get_GetBaseStruct(string name)
        {
            string path = BasePath(name);
            if (path == null)
                return null;
            Ok();
            return new LBCOM_BaseStructClass(Storage.Open(path));
        }

        /// <summary>The i-th user (from 1) of the udb, or null past the last one.</summary>
        public LBCOM_User User(int i)
        {
            XmlNodeList users = Users(folder);
            if (users == null || i < 1 || i > users.Count)
                return null;
            return new LBCOM_User((XmlElement)users[i - 1]);
        }

        private string BasePath(string name)
        {
            if (folder == null)
            {
                Fail(-104, "Not logged in");
                return null;
            }
            string path = Storage.Find(folder, name + ".lbb", false);
            if (path == null)
                Fail(-201, "Base not found: " + name);
            return path;
        }

        private static XmlNodeList Users(string udbFolder)
        {
            string path = udbFolder == null ? null : Storage.Find(udbFolder, "users.xml", false);
            if (path == null)
                return null;
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            return doc.DocumentElement.SelectNodes("user");
        }

        private static XmlElement FindUser(string udbFolder, string name)
        {
            XmlNodeList users = Users(udbFolder);
            if (users != null)
                foreach (XmlElement user in users)
                    if (string.Equals(user.GetAttribute("name"), name, StringComparison.OrdinalIgnoreCase))
                        return user;
            return null;
        }
    }

    public class LBCOM_SessionClass : LBCOM_Session
    {
        static LBCOM_SessionClass() { Register(); }
    }

    public class LBCOM_User : ComObjects.ComObject
    {
        static LBCOM_User() { Register(); }

        private readonly XmlElement entry;

        internal LBCOM_User(XmlElement entry)
        {
            this.entry = entry;
        }

        public string Name { get { return entry.GetAttribute("name"); } }
        public string Description { get { return entry.GetAttribute("description"); } }
        public string Department { get { return entry.GetAttribute("department"); } }
        public string Contact { get { return entry.GetAttribute("contact"); } }
        public string Groups { get { return entry.GetAttribute("groups"); } }
    }

    /// <summary>The servers: the folders of the data folder.</summary>
    public class LBCOM_Servers : ComObjects.ComObject
    {
        static LBCOM_Servers() { Register(); }

        private readonly string[] folders = Storage.Entries(Storage.DataFolder, true);

        public int Servers { get { return folders.Length; } }

        public LBCOM_Server get_Server(int i)
        {
            return new LBCOM_Server(folders[i - 1]);
        }
    }

    public class LBCOM_ServersClass : LBCOM_Servers
    {
        static LBCOM_ServersClass() { Register(); }
    }

    public class LBCOM_Server : ComObjects.ComObject
    {
        static LBCOM_Server() { Register(); }

        private readonly string folder;
        private readonly string[] udbs;

        internal LBCOM_Server(string folder)
        {
            this.folder = folder;
            udbs = Storage.Entries(folder, true);
        }

        public string Name { get { return Path.GetFileName(folder); } }
        public int UDBs { get { return udbs.Length; } }

        public LBCOM_Udb get_UDB(int i)
        {
            return new LBCOM_Udb(udbs[i - 1]);
        }
    }

    public class LBCOM_Udb
    {
        private readonly string folder;
        private readonly string[] bases;

        internal LBCOM_Udb(string folder)
        {
            this.folder = folder;
            bases = Storage.Entries(folder, false);
        }

        public string Name { get { return Path.GetFileName(folder); } }
        public int Bases { get { return bases.Length; } }

        public string get_Base(int i)
        {
            return Path.GetFileNameWithoutExtension(bases[i - 1]);
        }
    }
}
