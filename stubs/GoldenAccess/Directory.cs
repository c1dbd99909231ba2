// Stand-in for the GoldenAccess COM library (absent here): Access and DataAccess over a data file.
// The data access name names the file: a rooted path, or App_Data/<name>.xml under the
// application's folder. Passwords are kept as given. Errors are COMExceptions with
// HRESULT 0x80040000 + the codes that AlvoVex.GoldenAccess.GoldenAccessExceptions maps.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;

namespace GoldenAccess
{
	public class Access : ComObjects.ComObject
	{
		static Access() { Register(); }

		private string sDataAccessName;
		private DataAccess objDataAccess;

		public void Init(string sDataAccessName)
		{
			this.sDataAccessName = sDataAccessName;
			this.objDataAccess = new DataAccess(Directory.Open(sDataAccessName));
		}

		public string DataAccessName
		{
			get { return sDataAccessName; }
		}

		public DataAccess DataAccess
		{
			get { return objDataAccess; }
		}

		public User Authenticate(string sLogin, string sPassword)
		{
			return objDataAccess.Authenticate(sLogin, sPassword);
		}
	}

	public class DataAccess : ComObjects.ComObject
	{
		static DataAccess() { Register(); }

		private Directory objDirectory;

		internal DataAccess(Directory objDirectory)
		{
			this.objDirectory = objDirectory;
		}

		internal User Authenticate(string sLogin, string sPassword)
		{
			lock (Directory.Lock)
			{
				XmlElement objUser = objDirectory.Load().Find("user", sLogin);
				if (objUser == null || objUser.GetAttribute("password") != sPassword)
				{
					throw Directory.Error(1025, "Login ou senha inválidos.");
				}
				if (objUser.GetAttribute("disabled") == "true")
				{
					throw Directory.Error(1023, "O usuário '" + sLogin + "' está desabilitado.");
				}
				return new User(objDirectory.ReadUser(objUser), objDirectory);
			}
		}

		public User GetUser(string sLogin)
		{
			lock (Directory.Lock)
			{
				return new User(objDirectory.ReadUser(objDirectory.Load().Get("user", sLogin)), objDirectory);
			}
		}

		public Group GetGroup(string sLogin, bool bLoadUsers)
		{
			lock (Directory.Lock)
			{
				return new Group(objDirectory.ReadGroup(objDirectory.Load().Get("group", sLogin)));
			}
		}

		public object GetMember(string sLogin)
		{
			lock (Directory.Lock)
			{
				return objDirectory.ReadMember(objDirectory.Load().Get(null, sLogin));
			}
		}

		public void AddUser(ref UserInfo objUserInfo)
		{
			lock (Directory.Lock)
			{
				objDirectory.Load();
				XmlElement objUser = objDirectory.Add("user", objUserInfo.Login, objUserInfo.Name);
				if (objUserInfo.GetPassword() == "")
				{
					objUser.ParentNode.RemoveChild(objUser);
					throw Directory.Error(1027, "A senha do usuário é obrigatória.");
				}
				objUser.SetAttribute("password", objUserInfo.GetPassword());
				objDirectory.WriteUser(objUser, objUserInfo);
				objDirectory.Save();
			}
		}

		public void UpdateUser(ref UserInfo objUserInfo)
		{
			lock (Directory.Lock)
			{
				XmlElement objUser = objDirectory.Load().Get("user", objUserInfo.Login);
				objDirectory.SetName(objUser, objUserInfo.Name);
				if (objUserInfo.GetPassword() != "")
				{
					objUser.SetAttribute("password", objUserInfo.GetPassword());
				}
				objDirectory.WriteUser(objUser, objUserInfo);
				objDirectory.Save();
			}
		}

		public void AddGroup(ref GroupInfo objGroupInfo)
		{
			lock (Directory.Lock)
			{
				objDirectory.Load();
				XmlElement objGroup = objDirectory.Add("group", objGroupInfo.Login, objGroupInfo.Name);
				objGroup.SetAttribute("disabled", objGroupInfo.Disabled ? "true" : "false");
				objDirectory.Save();
			}
		}

		public void UpdateGroup(ref GroupInfo objGroupInfo)
		{
			lock (Directory.Lock)
			{
				XmlElement objGroup = objDirectory.Load().Get("group", objGroupInfo.Login);
				objDirectory.SetName(objGroup, objGroupInfo.Name);
				objGroup.SetAttribute("disabled", objGroupInfo.Disabled ? "true" : "false");
				objDirectory.Save();
			}
		}

		public void CheckDeletionMember(string sLogin)
		{
			lock (Directory.Lock)
			{
				objDirectory.CheckDeletion(objDirectory.Load().Get(null, sLogin));
			}
		}

		public void DeleteMember(string sLogin)
		{
			lock (Directory.Lock)
			{
				XmlElement objMember = objDirectory.Load().Get(null, sLogin);
				objDirectory.CheckDeletion(objMember);
				objMember.ParentNode.RemoveChild(objMember);
				objDirectory.Save();
			}
		}

		public void ChangePassword(string sLogin, string sOldPassword, string sNewPassword)
		{
			lock (Directory.Lock)
			{
				XmlElement objUser = objDirectory.Load().Get("user", sLogin);
				if (objUser.GetAttribute("password") != sOldPassword)
				{
					throw Directory.Error(1025, "A senha atual não confere.");
				}
				objDirectory.SetPassword(objUser, sNewPassword);
			}
		}

		public void ChangePasswordEx(string sLogin, string sNewPassword)
		{
			lock (Directory.Lock)
			{
				objDirectory.SetPassword(objDirectory.Load().Get("user", sLogin), sNewPassword);
			}
		}

		public void AddMemberExtraInfo(string sLogin, ref DataRow objFields)
		{
			lock (Directory.Lock)
			{
				XmlElement objMember = objDirectory.Load().Get(null, sLogin);
				objMember.AppendChild(objDirectory.WriteRow(objMember.OwnerDocument.CreateElement("row"), objFields));
				objDirectory.Save();
			}
		}

		/// <summary>Sets the fields in the rows that hold all the keys; without keys, in every row (or a first one).</summary>
		public void UpdateMemberExtraInfo(string sLogin, ref DataRow objKeys, ref DataRow objFields)
		{
			lock (Directory.Lock)
			{
				XmlElement objMember = objDirectory.Load().Get(null, sLogin);
				if (objKeys == null && objMember.SelectNodes("row").Count == 0)
				{
					objMember.AppendChild(objMember.OwnerDocument.CreateElement("row"));
				}
				foreach (XmlElement objRow in objDirectory.MatchingRows(objMember, objKeys))
				{
					foreach (DictionaryEntry objCol in objFields.GetCols())
					{
						foreach (XmlNode objOld in objRow.SelectNodes("col"))
						{
							if (String.Compare(((XmlElement) objOld).GetAttribute("name"), (string) objCol.Key, true) == 0)
							{
								objRow.RemoveChild(objOld);
							}
						}
					}
					objDirectory.WriteRow(objRow, objFields);
				}
				objDirectory.Save();
			}
		}

		public void DeleteMemberExtraInfo(string sLogin, ref DataRow objKeys)
		{
			lock (Directory.Lock)
			{
				XmlElement objMember = objDirectory.Load().Get(null, sLogin);
				foreach (XmlElement objRow in objDirectory.MatchingRows(objMember, objKeys))
				{
					objMember.RemoveChild(objRow);
				}
				objDirectory.Save();
			}
		}

		public VBA.Collection GetFieldsInfo(bool bLoadSystemFields)
		{
			lock (Directory.Lock)
			{
				VBA.Collection colFields = new VBA.Collection();
				foreach (FieldInfo objField in objDirectory.Load().Fields())
				{
					if (bLoadSystemFields || !objField.IsSystem)
					{
						colFields.Add(objField);
					}
				}
				return colFields;
			}
		}

		public MembersResultSet SearchForMembers(ref MembersQueryInfo objQuery)
		{
			lock (Directory.Lock)
			{
				objDirectory.Load();
				ArrayList objFound = new ArrayList();
				foreach (XmlElement objElement in objDirectory.Members())
				{
					MemberInfo objMember = objDirectory.ReadInfo(objElement);
					bool bIsUser = objMember is UserInfo;
					if ((objQuery.MemberType == MemberType.mtUser && !bIsUser) || (objQuery.MemberType == MemberType.mtGroup && bIsUser)
						|| (!objQuery.IncludeDisabled && objMember.Disabled) || !Directory.Matches(objMember, objQuery))
					{
						continue;
					}
					objFound.Add(objMember);
				}
				string sOrder = objQuery.OrderField;
				if (sOrder != "")
				{
					bool bDescending = sOrder.EndsWith("<");
					string sField = sOrder.TrimEnd('<', '>');
					objFound.Sort(new FieldComparer(sField, bDescending));
				}
				ArrayList objMembers = new ArrayList();
				foreach (MemberInfo objMember in objFound)
				{
					if (objQuery.MaxResultCount > 0 && objMembers.Count == objQuery.MaxResultCount)
					{
						break;
					}
					objMembers.Add(objMember is UserInfo ? (object) new User((UserInfo) objMember, objDirectory) : new Group((GroupInfo) objMember));
				}
				return new MembersResultSet(objMembers, objFound.Count);
			}
		}

		private class FieldComparer : IComparer
		{
			private string sField;
			private bool bDescending;

			public FieldComparer(string sField, bool bDescending)
			{
				this.sField = sField;
				this.bDescending = bDescending;
			}

			public int Compare(object x, object y)
			{
				int nResult = String.Compare(Convert.ToString(((MemberInfo) x).get_Fields(sField)), Convert.ToString(((MemberInfo) y).get_Fields(sField)), true);
				return bDescending ? -nResult : nResult;
			}
		}
	}

	/// <summary>The data file: fields, users (with their groups) and groups, each with rows of extra information.</summary>
	internal class Directory
	{
		public const string EVERYONE_GROUP = "TODOS";
		public static readonly object Lock = new object();
		private static Hashtable objFieldsByName = new Hashtable(StringComparer.OrdinalIgnoreCase);

		private string sPath;
		private XmlDocument objDocument;

		private Directory(string sPath)
		{
			this.sPath = sPath;
		}

		public static Directory Open(string sDataAccessName)
		{
			string sPath = Path.IsPathRooted(sDataAccessName) ? sDataAccessName
				: Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data"), sDataAccessName + ".xml");
			if (!File.Exists(sPath))
			{
				throw Error(1006, "Não foi possível abrir a origem de dados '" + sDataAccessName + "'.");
			}
			lock (Lock)
			{
				return new Directory(sPath).Load();
			}
		}

		public static COMException Error(int nCode, string sMessage)
		{
			return new COMException(sMessage, unchecked((int) 0x80040000) + nCode);
		}

		public Directory Load()
		{
			try
			{
				objDocument = new XmlDocument();
				objDocument.Load(sPath);
			}
			catch (Exception ex)
			{
				throw Error(1008, "Não foi possível ler a origem de dados: " + ex.Message);
			}
			foreach (FieldInfo objField in Fields())
			{
				objFieldsByName[objField.Name] = objField;
			}
			return this;
		}

		public void Save()
		{
			objDocument.Save(sPath);
		}

		public static FieldInfo GetField(string sName)
		{
			lock (Lock)
			{
				return (FieldInfo) objFieldsByName[sName];
			}
		}

		public ArrayList Fields()
		{
			ArrayList objFields = new ArrayList();
			foreach (XmlElement objField in objDocument.DocumentElement.SelectNodes("field"))
			{
				objFields.Add(new FieldInfo(objField.GetAttribute("name"), objField.GetAttribute("description"),
					Int32.Parse(objField.GetAttribute("type")), Int32.Parse("0" + objField.GetAttribute("length")),
					objField.GetAttribute("multivalued") == "true", objField.GetAttribute("system") == "true"));
			}
			return objFields;
		}

		public XmlNodeList Members()
		{
			return objDocument.DocumentElement.SelectNodes("user|group");
		}

		/// <summary>The user or group (sKind null: either) with this login, or null.</summary>
		public XmlElement Find(string sKind, string sLogin)
		{
			foreach (XmlElement objMember in Members())
			{
				if ((sKind == null || objMember.Name == sKind) && String.Compare(objMember.GetAttribute("login"), sLogin, true) == 0)
				{
					return objMember;
				}
			}
			return null;
		}

		public XmlElement Get(string sKind, string sLogin)
		{
			XmlElement objMember = Find(sKind, sLogin);
			if (objMember == null)
			{
				throw sKind == "group" ? Error(1001, "O grupo '" + sLogin + "' não foi encontrado.")
					: Error(1000, (sKind == "user" ? "O usuário '" : "O membro '") + sLogin + "' não foi encontrado.");
			}
			return objMember;
		}

		/// <summary>A new user or group, after the checks of its login and name.</summary>
		public XmlElement Add(string sKind, string sLogin, string sName)
		{
			if (sLogin == null || sLogin == "" || sLogin.Trim() != sLogin || sLogin.IndexOfAny(" ,;*<>\"'".ToCharArray()) >= 0)
			{
				throw Error(1026, "O login '" + sLogin + "' não está num formato válido.");
			}
			if (Find(null, sLogin) != null)
			{
				throw Error(sKind == "group" ? 1014 : 1013, "Já existe um membro com o login '" + sLogin + "'.");
			}
			XmlElement objMember = objDocument.CreateElement(sKind);
			objMember.SetAttribute("login", sLogin.ToUpper());
			objDocument.DocumentElement.AppendChild(objMember);
			SetName(objMember, sName);
			return objMember;
		}

		public void SetName(XmlElement objMember, string sName)
		{
			if (sName == null || sName.Trim() == "")
			{
				objMember.ParentNode.RemoveChild(objMember);
				throw Error(1027, "O nome é obrigatório.");
			}
			objMember.SetAttribute("name", sName);
		}

		/// <summary>Writes a user's values and groups; every user is in the everyone group.</summary>
		public void WriteUser(XmlElement objUser, UserInfo objUserInfo)
		{
			objUser.SetAttribute("email", objUserInfo.EMail);
			objUser.SetAttribute("isadm", objUserInfo.IsAdm ? "true" : "false");
			objUser.SetAttribute("disabled", objUserInfo.Disabled ? "true" : "false");
			objUser.SetAttribute("changepassword", objUserInfo.ChangePassword ? "true" : "false");
			ArrayList objGroups = new ArrayList();
			objGroups.Add(EVERYONE_GROUP);
			foreach (object objGroup in objUserInfo.Groups)
			{
				XmlElement objGroupElement = Get("group", objGroup.ToString());
				if (!objGroups.Contains(objGroupElement.GetAttribute("login")))
				{
					objGroups.Add(objGroupElement.GetAttribute("login"));
				}
			}
			foreach (XmlNode objOld in objUser.SelectNodes("group"))
			{
				objUser.RemoveChild(objOld);
			}
			foreach (string sGroup in objGroups)
			{
				objUser.AppendChild(objDocument.CreateElement("group")).InnerText = sGroup;
			}
		}

		public void SetPassword(XmlElement objUser, string sNewPassword)
		{
			if (sNewPassword == null || sNewPassword == "")
			{
				throw Error(1027, "A nova senha é obrigatória.");
			}
			objUser.SetAttribute("password", sNewPassword);
			objUser.SetAttribute("changepassword", "false");
			Save();
		}

		public void CheckDeletion(XmlElement objMember)
		{
			if (objMember.Name != "group")
			{
				return;
			}
			string sLogin = objMember.GetAttribute("login");
			if (String.Compare(sLogin, EVERYONE_GROUP, true) == 0)
			{
				throw Error(1021, "O grupo '" + EVERYONE_GROUP + "' não pode ser excluído.");
			}
			foreach (XmlElement objGroup in objDocument.DocumentElement.SelectNodes("user/group"))
			{
				if (String.Compare(objGroup.InnerText, sLogin, true) == 0)
				{
					throw Error(1020, "O grupo '" + sLogin + "' tem usuários e não pode ser excluído.");
				}
			}
		}

		public XmlElement WriteRow(XmlElement objRow, DataRow objFields)
		{
			foreach (DictionaryEntry objCol in objFields.GetCols())
			{
				FieldInfo objField = GetField((string) objCol.Key);
				if (objField == null)
				{
					throw Error(1028, "O campo '" + objCol.Key + "' não existe.");
				}
				object objValue = objCol.Value;
				foreach (object objItem in (objValue is ICollection && !(objValue is string)) ? (ICollection) objValue : (objValue == null ? new object[0] : new object[] { objValue }))
				{
					XmlElement objColElement = objDocument.CreateElement("col");
					objColElement.SetAttribute("name", objField.Name);
					objColElement.InnerText = Convert.ToString(objItem, CultureInfo.InvariantCulture);
					objRow.AppendChild(objColElement);
				}
			}
			return objRow;
		}

		public ArrayList MatchingRows(XmlElement objMember, DataRow objKeys)
		{
			ArrayList objRows = new ArrayList();
			foreach (XmlElement objRow in objMember.SelectNodes("row"))
			{
				DataRow objRowValues = ReadRow(objRow);
				bool bMatches = true;
				if (objKeys != null)
				{
					foreach (DictionaryEntry objKey in objKeys.GetCols())
					{
						bool bFound = false;
						foreach (DictionaryEntry objCol in objRowValues.GetCols())
						{
							bFound |= String.Compare((string) objCol.Key, (string) objKey.Key, true) == 0 && Object.Equals(objCol.Value, Typed(objKey.Key.ToString(), Convert.ToString(objKey.Value, CultureInfo.InvariantCulture)));
						}
						bMatches &= bFound;
					}
				}
				if (bMatches)
				{
					objRows.Add(objRow);
				}
			}
			return objRows;
		}

		public object ReadMember(XmlElement objMember)
		{
			MemberInfo objInfo = ReadInfo(objMember);
			return objInfo is UserInfo ? (object) new User((UserInfo) objInfo, this) : new Group((GroupInfo) objInfo);
		}

		public MemberInfo ReadInfo(XmlElement objMember)
		{
			return objMember.Name == "user" ? (MemberInfo) ReadUser(objMember) : ReadGroup(objMember);
		}

		public UserInfo ReadUser(XmlElement objUser)
		{
			UserInfo objUserInfo = new UserInfo();
			ReadCommon(objUser, objUserInfo);
			objUserInfo.EMail = objUser.GetAttribute("email");
			objUserInfo.IsAdm = objUser.GetAttribute("isadm") == "true";
			objUserInfo.ChangePassword = objUser.GetAttribute("changepassword") == "true";
			foreach (XmlElement objGroup in objUser.SelectNodes("group"))
			{
				objUserInfo.Groups.Add(objGroup.InnerText);
			}
			return objUserInfo;
		}

		public GroupInfo ReadGroup(XmlElement objGroup)
		{
			GroupInfo objGroupInfo = new GroupInfo();
			ReadCommon(objGroup, objGroupInfo);
			return objGroupInfo;
		}

		private void ReadCommon(XmlElement objMember, MemberInfo objInfo)
		{
			objInfo.Login = objMember.GetAttribute("login");
			objInfo.Name = objMember.GetAttribute("name");
			objInfo.Disabled = objMember.GetAttribute("disabled") == "true";
			foreach (XmlElement objRow in objMember.SelectNodes("row"))
			{
				objInfo.Rows.Add(ReadRow(objRow));
			}
		}

		private DataRow ReadRow(XmlElement objRow)
		{
			DataRow objValues = new DataRow();
			foreach (XmlElement objCol in objRow.SelectNodes("col"))
			{
				objValues.AddCol(objCol.GetAttribute("name"), Typed(objCol.GetAttribute("name"), objCol.InnerText));
			}
			return objValues;
		}

		/// <summary>A stored text as a value of its field's type (1 text, 2 integer, 3 decimal, 4 boolean, 5 date, 6 time).</summary>
		private static object Typed(string sField, string sText)
		{
			FieldInfo objField = GetField(sField);
			switch (objField == null ? 1 : objField.DataType)
			{
				case 2: return Int32.Parse(sText, CultureInfo.InvariantCulture);
				case 3: return Decimal.Parse(sText, CultureInfo.InvariantCulture);
				case 4: return Boolean.Parse(sText);
				case 5:
				case 6: return DateTime.Parse(sText, CultureInfo.InvariantCulture);
				default: return sText;
			}
		}

		/// <summary>Whether a member meets the query's conditions (all of them, or any).</summary>
		public static bool Matches(MemberInfo objMember, MembersQueryInfo objQuery)
		{
			ArrayList objConditions = objQuery.Fields.GetCols();
			if (objConditions.Count == 0)
			{
				return true;
			}
			foreach (DictionaryEntry objCondition in objConditions)
			{
				object objValue = objMember.get_Fields((string) objCondition.Key);
				bool bMatch = false;
				foreach (object objItem in (objValue is IEnumerable && !(objValue is string)) ? (IEnumerable) objValue : new object[] { objValue })
				{
					bMatch |= (objCondition.Value is string) ? Like(Convert.ToString(objItem, CultureInfo.InvariantCulture), (string) objCondition.Value) : Object.Equals(objItem, objCondition.Value);
				}
				if (bMatch != objQuery.AndOperator)
				{
					return bMatch;
				}
			}
			return objQuery.AndOperator;
		}

		private static bool Like(string sText, string sPattern)
		{
			if (sPattern.IndexOf('*') < 0)
			{
				sPattern = "*" + sPattern + "*";
			}
			string sRegex = "^" + System.Text.RegularExpressions.Regex.Escape(sPattern).Replace("\\*", ".*") + "$";
			return System.Text.RegularExpressions.Regex.IsMatch(sText, sRegex, System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
		}
	}
}
