namespace AlvoVex.Data.LightBaseProvider {
    /// <summary>
    /// Base exception for the provider; it carries an integer error code next to the message, and
    /// only the (msg, errno) constructor sets that code to a value other than 0.
    /// </summary>
    [System.Serializable]
    public class LightBaseException : System.SystemException {
        /// <summary>
        /// Holds the code returned by ErrorCode. It is 0 unless the two-argument (msg, errno)
        /// constructor was used.
        /// </summary>
        private int m_iErrorCode;

        public LightBaseException(string msg) : base(msg) {
            m_iErrorCode = 0;
        }

        public LightBaseException() {
            m_iErrorCode = 0;
        }

        public LightBaseException(string msg, int errno) : base(msg) {
            m_iErrorCode = errno;
        }

        public LightBaseException(string msg, System.Exception e) : base(msg, e) {
            m_iErrorCode = 0;
        }

        /// <summary>
        /// Rebuilds the message and inner exception through the base constructor. The error code is
        /// not read from the serialization data, so a deserialized instance reports ErrorCode 0.
        /// </summary>
        public LightBaseException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
            m_iErrorCode = 0;
        }

        /// <summary>
        /// Writes only the base exception state; m_iErrorCode is not added to info.
        /// </summary>
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
            base.GetObjectData(info, context);
        }

        public int ErrorCode {
            get { return m_iErrorCode; }
        }
    }
}

namespace AlvoVex.Data.LightBaseProvider.Report {
    /// <summary>
    /// Thrown when a named report cannot be loaded. Because it derives from LightBaseException, a
    /// catch for that type also catches it.
    /// </summary>
    [System.Serializable]
    public sealed class LightBaseReportException : LightBaseException {
        public LightBaseReportException(string msg) : base(msg) {
        }

        public LightBaseReportException() {
        }

        public LightBaseReportException(string msg, System.Exception e) : base(msg, e) {
        }

        public LightBaseReportException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
        }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
            base.GetObjectData(info, context);
        }
    }

    /// <summary>
    /// Opens reports through the cursor of the data reader passed in, so the reader must stay
    /// usable while reports are listed or opened.
    /// </summary>
    public class LightBaseReports {
        private LightBaseConnectedDataReader objReader;

        public LightBaseReports(LightBaseConnectedDataReader DataReader) {
            objReader = DataReader;
        }

        /// <summary>
        /// Names of the reports the reader's cursor exposes, read fresh from the cursor on each
        /// access.
        /// </summary>
        public System.Collections.Specialized.StringCollection Reports {
            get { return objReader.Cursor.Reports; }
        }

        /// <summary>
        /// Both OpenReport overloads load through LoadReport, so an unknown name throws
        /// LightBaseReportException before any wrapper is built.
        /// </summary>
        public LightBaseReport OpenReport(string ReportName) {
            LBCOMLib.LBCOM_Report report;
            report = LoadReport(ReportName);
            return new LightBaseReport(report);
        }

        /// <summary>
        /// Returns an XmlLightBaseReport, whose PrintReport passes the given xml to PrintXML.
        /// </summary>
        public LightBaseReport OpenReport(string reportName, string xml) {
            LBCOMLib.LBCOM_Report report;
            report = LoadReport(reportName);
            return new XmlLightBaseReport(report, xml);
        }

        /// <summary>
        /// The cursor returns null when it cannot load the report; that null becomes a
        /// LightBaseReportException naming the report, so callers never get a null.
        /// </summary>
        private LBCOMLib.LBCOM_Report LoadReport(string ReportName) {
            LBCOMLib.LBCOM_Report report;
            report = objReader.Cursor.LoadReport(ReportName);
            if (report == null) {
                throw new LightBaseReportException("Error loading Report \"" + ReportName + "\"");
            }
            return report;
        }
    }

    /// <summary>
    /// Report wrapper that prints by feeding its xml string to the COM report.
    /// </summary>
    public class XmlLightBaseReport : LightBaseReport {
        public string xml;

        /// <summary>
        /// The base constructor receives report before the null checks run. Both checks throw
        /// ArgumentException, not ArgumentNullException.
        /// </summary>
        internal XmlLightBaseReport(LBCOMLib.ILBCOM_Report report, string xml) : base(report) {
            if (report == null) {
                throw new System.ArgumentException("Parâmetro \"report\" não pode ser nulo");
            }
            if (xml == null) {
                throw new System.ArgumentException("Parâmetro \"xml\" não pode ser nulo");
            }
            this.xml = xml;
        }

        /// <summary>
        /// Replaces the base printing with PrintXML on the stored xml and returns its result
        /// unchanged.
        /// </summary>
        protected override bool PrintReport() {
            return report.PrintXML(xml);
        }
    }
}

namespace AlvoVex.Data.LightBaseProvider.SystemDatabase {
    internal class ExtentsExtent {
        /// <summary>
        /// Builds one table of the bases in the connection's database. It takes the first COM
        /// server whose name matches the connection's Server or the local host name, ignoring case.
        /// It then looks at each UDB on that server with the connection's Database name.
        /// </summary>
        public static System.Data.DataSet Fill(LightBaseConnection objConnection) {
            System.Data.DataSet ds = FillSchema();
            LBCOMLib.LBCOM_Servers sers = new LBCOMLib.LBCOM_ServersClass();
            LBCOMLib.LBCOM_Server srv;
            srv = null;

            // COM server, UDB and base indexes start at 1, so each loop runs from 1 to the count
            // inclusive.
            for (int i = 1; i <= sers.Servers; i++) {
                srv = sers.get_Server(i);
                string hostName = System.Net.Dns.GetHostName().ToLower();
                // A server named like this machine matches even if it differs from
                // objConnection.Server.
                if (srv.Name.ToLower() == objConnection.Server.ToLower() || srv.Name.ToLower() == hostName) {
                    for (int j = 1; j <= srv.UDBs; j++) {
                        LBCOMLib.LBCOM_Udb objUdb = srv.get_UDB(j);
                        if (objUdb.Name.ToLower() == objConnection.Database.ToLower()) {
                            for (int k = 1; k <= objUdb.Bases; k++) {
                                System.Data.DataRow row = ds.Tables[0].NewRow();
                                // Each base is opened to read its name, description and owner,
                                // then closed right away. A base that GetBase cannot open (null)
                                // adds no row.
                                LBCOMLib.ILBCOM_Base objBase = objConnection.GetBase(objUdb.get_Base(k));
                                if (objBase != null) {
                                    row["name"] = objBase.Name;
                                    row["description"] = objBase.Description;
                                    row["owner"] = objBase.Owner;
                                    objConnection.CloseBase(objUdb.get_Base(k));
                                    // The "name" column is unique, so a second base with the same
                                    // name makes Rows.Add throw ConstraintException.
                                    ds.Tables[0].Rows.Add(row);
                                }
                            }
                        }
                    }
                    // Stops at the first matching server even if none of its UDBs matched, so a
                    // later server with the same name is never searched.
                    break;
                }
            }
            // Releases the servers collection once no more COM reads are needed.
            System.Runtime.InteropServices.Marshal.ReleaseComObject(sers);

            return ds;
        }

        /// <summary>
        /// Schema: a single "Extents" table of read-only string columns, with name unique.
        /// </summary>
        private static System.Data.DataSet FillSchema() {
            System.Data.DataSet ds = new System.Data.DataSet("Extents in Database");
            System.Data.DataTable tb = new System.Data.DataTable("Extents");
            System.Data.DataColumn col = new System.Data.DataColumn("name", typeof (string));
            col.ReadOnly = true;
            col.Unique = true;
            tb.Columns.Add(col);

            col = new System.Data.DataColumn("description", typeof (string));
            col.ReadOnly = true;
            tb.Columns.Add(col);

            col = new System.Data.DataColumn("owner", typeof (string));
            col.ReadOnly = true;
            tb.Columns.Add(col);
            ds.Tables.Add(tb);

            return ds;
        }
    }

    internal class ServersExtent {
        /// <summary>
        /// Lists every COM server with its UDBs in two tables linked by OID. The servers table is
        /// "Servers" and the UDB table is "udbs".
        /// </summary>
        public static System.Data.DataSet Fill(LightBaseConnection objConnection) {
            System.Data.DataSet ds = FillSchema();
            LBCOMLib.LBCOM_Servers sers = new LBCOMLib.LBCOM_ServersClass();
            LBCOMLib.LBCOM_Server srv;
            srv = null;
            for (int i = 1; i <= sers.Servers; i++) {
                srv = sers.get_Server(i);
                System.Data.DataRow row = ds.Tables[0].NewRow();
                // The server reported as "localhost" is shown under this machine's name. If a
                // server of that name also exists, the unique name column throws
                // ConstraintException.
                if (srv.Name.ToLower() == "localhost") {
                    row["name"] = System.Environment.MachineName;
                } else {
                    row["name"] = srv.Name;
                }
                // OID is the 1-based server index. For example, the third server gets OID 3, and
                // its UDB rows get _parent 3.
                row["OID"] = i;
                // The server row must be added before its UDB rows, because the relation's foreign
                // key needs the parent OID to exist already.
                ds.Tables[0].Rows.Add(row);
                for (int j = 1; j <= srv.UDBs; j++) {
                    row = ds.Tables[1].NewRow();
                    row["name"] = srv.get_UDB(j).Name;
                    row["_parent"] = i;
                    ds.Tables[1].Rows.Add(row);
                }
                // Each server is released after all of its UDB names have been copied.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(srv);
            }
            System.Runtime.InteropServices.Marshal.ReleaseComObject(sers);
            return ds;
        }

        private static System.Data.DataSet FillSchema() {
            System.Data.DataSet ds = new System.Data.DataSet("Server List");
            System.Data.DataTable tb = new System.Data.DataTable("Servers");
            System.Data.DataColumn col = new System.Data.DataColumn("name", typeof (string));
            col.ReadOnly = true;
            col.Unique = true;
            tb.Columns.Add(col);

            col = new System.Data.DataColumn("OID", typeof (int));
            tb.Columns.Add(col);
            ds.Tables.Add(tb);

            tb = new System.Data.DataTable("udbs");
            col = new System.Data.DataColumn("name", typeof (string));
            col.ReadOnly = true;
            tb.Columns.Add(col);

            col = new System.Data.DataColumn("_parent", typeof (int));
            tb.Columns.Add(col);
            ds.Tables.Add(tb);

            // This relation also creates a unique constraint on OID and a foreign key on _parent.
            // That is why the OID and child order set in Fill matter.
            ds.Relations.Add("[udbs]", ds.Tables[0].Columns["OID"], ds.Tables[1].Columns["_parent"]);

            return ds;
        }
    }

    internal class UsersExtent {
        /// <summary>
        /// Copies users from the session into the "Users" table. Fill asks for users by index
        /// starting at 1 and stops at the first index that returns null, so a gap ends the list.
        /// </summary>
        public static System.Data.DataSet Fill(LightBaseConnection objConnection) {
            System.Data.DataSet ds = FillSchema();
            int i = 1;
            LBCOMLib.LBCOM_User objUser = objConnection.LBSession.User(i);
            while (objUser != null) {
                System.Data.DataRow row = ds.Tables[0].NewRow();
                row["login"] = objUser.Name;
                row["name"] = objUser.Description;
                row["departament"] = objUser.Department;
                row["contact"] = objUser.Contact;
                row["groups"] = objUser.Groups;
                ds.Tables[0].Rows.Add(row);
                // Each user COM object is released after its fields are copied, before the next
                // index is fetched.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(objUser);
                i++;
                objUser = objConnection.LBSession.User(i);
            }
            return ds;
        }

        private static System.Data.DataSet FillSchema() {
            System.Data.DataSet ds = new System.Data.DataSet("Users List");
            System.Data.DataTable tb = new System.Data.DataTable("Users");
            System.Data.DataColumn col = new System.Data.DataColumn("login", typeof (string));
            col.ReadOnly = true;
            // Login is unique, so a repeated login makes Rows.Add throw ConstraintException.
            col.Unique = true;
            tb.Columns.Add(col);
            col = new System.Data.DataColumn("name", typeof (string));
            col.ReadOnly = true;
            tb.Columns.Add(col);

            col = new System.Data.DataColumn("departament", typeof (string));
            col.ReadOnly = true;
            tb.Columns.Add(col);

            col = new System.Data.DataColumn("contact", typeof (string));
            col.ReadOnly = true;
            tb.Columns.Add(col);

            col = new System.Data.DataColumn("groups", typeof (string));
            col.ReadOnly = true;
            tb.Columns.Add(col);

            ds.Tables.Add(tb);
            return ds;
        }
    }
}
