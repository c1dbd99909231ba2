// Stand-in for the GoldenAccess COM library (absent here): the user directory's objects, with the
// members that the code calls. The directory itself is kept in a data file (see Directory.cs).
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace GoldenAccess
{
	public enum MemberType
	{
		mtAny = 0,
		mtUser = 1,
		mtGroup = 2
	}

	/// <summary>A user or a group, as searches and GetMember hand them out.</summary>
	public interface IMember
	{
	}

	/// <summary>The values of a user or a group: its own, and the rows of its extra information.</summary>
	public abstract class MemberInfo : ComObjects.ComObject
	{
		private string sLogin = "";
		private string sName = "";
		private bool bDisabled;
		private ArrayList objRows = new ArrayList();

		/// <summary>The rows of extra information (DataRow).</summary>
		internal ArrayList Rows
		{
			get { return objRows; }
		}

		public string Login
		{
			get { return sLogin; }
			set { sLogin = value; }
		}

		public string Name
		{
			get { return sName; }
			set { sName = value; }
		}

		public bool Disabled
		{
			get { return bDisabled; }
			set { bDisabled = value; }
		}

		/// <summary>
		/// A built-in field ([LOGIN_FIELD], ...) or an extra field: a multi-valued field gives a
		/// VBA.Collection of the values of all rows, another the value of the first row that has it.
		/// </summary>
		public object get_Fields(string sFieldName)
		{
			object objValue = SystemField(sFieldName);
			if (objValue != null)
			{
				return objValue;
			}
			FieldInfo objField = Directory.GetField(sFieldName);
			VBA.Collection colValues = new VBA.Collection();
			foreach (DataRow objRow in objRows)
			{
				foreach (DictionaryEntry objCol in objRow.GetCols())
				{
					if (String.Compare((string) objCol.Key, sFieldName, true) == 0)
					{
						if (objField == null || !objField.IsMultiValued)
						{
							return objCol.Value;
						}
						colValues.Add(objCol.Value);
					}
				}
			}
			return (objField != null && objField.IsMultiValued) ? colValues : null;
		}

		internal virtual object SystemField(string sFieldName)
		{
			switch (sFieldName)
			{
				case "[LOGIN_FIELD]": return sLogin;
				case "[NAME_FIELD]": return sName;
				case "[DISABLED_FIELD]": return bDisabled;
				default: return null;
			}
		}
	}

	public class UserInfo : MemberInfo
	{
		static UserInfo() { Register(); }

		private string sEMail = "";
		private string sPassword = "";
		private bool bIsAdm;
		private bool bChangePassword;
		private VBA.Collection colGroups = new VBA.Collection();

		internal string GetPassword()
		{
			return sPassword;
		}

		public string EMail
		{
			get { return sEMail; }
			set { sEMail = value; }
		}

		/// <summary>Given when the user is added or its password set; never read back.</summary>
		public string Password
		{
			get { return ""; }
			set { sPassword = value; }
		}

		public bool IsAdm
		{
			get { return bIsAdm; }
			set { bIsAdm = value; }
		}

		public bool ChangePassword
		{
			get { return bChangePassword; }
			set { bChangePassword = value; }
		}

		public VBA.Collection Groups
		{
			get { return colGroups; }
		}

		internal override object SystemField(string sFieldName)
		{
			switch (sFieldName)
			{
				case "[EMAIL_FIELD]": return sEMail;
				case "[ISADM_FIELD]": return bIsAdm;
				case "[CHANGE_PASSWORD_FIELD]": return bChangePassword;
				case "[GROUPS_FIELD]": return colGroups;
				default: return base.SystemField(sFieldName);
			}
		}
	}

	public class GroupInfo : MemberInfo
	{
		static GroupInfo() { Register(); }
	}

	/// <summary>
	/// A user of the directory (an authenticated one when Access.Authenticate gives it); its values
	/// are read from the directory when asked, so they follow later changes (a password changed).
	/// </summary>
	public class User : ComObjects.ComObject, IMember
	{
		static User() { Register(); }

		private UserInfo objUserInfo;
		private Directory objDirectory;

		internal User(UserInfo objUserInfo, Directory objDirectory)
		{
			this.objUserInfo = objUserInfo;
			this.objDirectory = objDirectory;
		}

		public UserInfo UserInfo
		{
			get
			{
				lock (Directory.Lock)
				{
					System.Xml.XmlElement objUser = objDirectory.Load().Find("user", objUserInfo.Login);
					if (objUser != null)
					{
						objUserInfo = objDirectory.ReadUser(objUser);
					}
					return objUserInfo;
				}
			}
		}

		public string Login { get { return objUserInfo.Login; } }
		public string Name { get { return UserInfo.Name; } }
		public string EMail { get { return UserInfo.EMail; } }
		public bool IsAdm { get { return UserInfo.IsAdm; } }
		public bool Disabled { get { return UserInfo.Disabled; } }
		public bool ChangePassword { get { return UserInfo.ChangePassword; } }
		public VBA.Collection Groups { get { return UserInfo.Groups; } }

		public object get_Fields(string sFieldName)
		{
			return UserInfo.get_Fields(sFieldName);
		}
	}

	public class Group : ComObjects.ComObject, IMember
	{
		static Group() { Register(); }

		private GroupInfo objGroupInfo;

		internal Group(GroupInfo objGroupInfo)
		{
			this.objGroupInfo = objGroupInfo;
		}

		public GroupInfo GroupInfo { get { return objGroupInfo; } }
	}

	/// <summary>Named values, in the order they were added.</summary>
	public class DataRow : ComObjects.ComObject
	{
		static DataRow() { Register(); }

		private ArrayList objCols = new ArrayList();

		public void AddCol(string sName, object objValue)
		{
			objCols.Add(new DictionaryEntry(sName, objValue));
		}

		internal ArrayList GetCols()
		{
			return objCols;
		}
	}

	public class FieldInfo : ComObjects.ComObject
	{
		static FieldInfo() { Register(); }

		private string sName;
		private string sDescription;
		private int nDataType;
		private int nLength;
		private bool bIsMultiValued;
		private bool bIsSystem;

		internal FieldInfo(string sName, string sDescription, int nDataType, int nLength, bool bIsMultiValued, bool bIsSystem)
		{
			this.sName = sName;
			this.sDescription = sDescription;
			this.nDataType = nDataType;
			this.nLength = nLength;
			this.bIsMultiValued = bIsMultiValued;
			this.bIsSystem = bIsSystem;
		}

		internal bool IsSystem { get { return bIsSystem; } }

		public string Name { get { return sName; } }
		public string Description { get { return sDescription; } }
		public int DataType { get { return nDataType; } }
		public int Length { get { return nLength; } }
		public bool IsMultiValued { get { return bIsMultiValued; } }
	}

	/// <summary>
	/// Conditions of a search: each field of Fields matches a value ("*" stands for any text; a
	/// text without "*" matches where it is contained), all of them (AndOperator) or any.
	/// </summary>
	public class MembersQueryInfo : ComObjects.ComObject
	{
		static MembersQueryInfo() { Register(); }

		private DataRow objFields = new DataRow();
		private bool bAndOperator = true;
		private MemberType eMemberType = MemberType.mtAny;
		private string sOrderField = "";
		private bool bIncludeDisabled = true;
		private int nMaxResultCount = 0;

		public DataRow Fields { get { return objFields; } }
		public bool AndOperator { get { return bAndOperator; } set { bAndOperator = value; } }
		public MemberType MemberType { get { return eMemberType; } set { eMemberType = value; } }
		/// <summary>A field name, followed by "&gt;" (ascending) or "&lt;" (descending).</summary>
		public string OrderField { get { return sOrderField; } set { sOrderField = value; } }
		public bool IncludeDisabled { get { return bIncludeDisabled; } set { bIncludeDisabled = value; } }
		/// <summary>The most members returned; 0 returns all.</summary>
		public int MaxResultCount { get { return nMaxResultCount; } set { nMaxResultCount = value; } }
	}

	public class MembersResultSet : ComObjects.ComObject
	{
		static MembersResultSet() { Register(); }

		private ArrayList objMembers;
		private int nMembersFound;

		internal MembersResultSet(ArrayList objMembers, int nMembersFound)
		{
			this.objMembers = objMembers;
			this.nMembersFound = nMembersFound;
		}

		public int MembersCount { get { return objMembers.Count; } }
		public int MembersFound { get { return nMembersFound; } }

		/// <summary>The member at a one-based position.</summary>
		public object get_Members(int nIndex)
		{
			return objMembers[nIndex - 1];
		}
	}
}
