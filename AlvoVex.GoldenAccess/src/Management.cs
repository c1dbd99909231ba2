/*
 * Performs administrative work on GoldenAccess users, groups and extra member data through the
 * Access object's DataAccess. Write calls hand the COM object inside a UserInfo or GroupInfo
 * straight to COM. Reads wrap returned COM info objects in new wrappers. Search results and field
 * metadata are copied into arrays and a Hashtable, and temporary COM objects are released in
 * finally blocks. Most calls route a COMException through GoldenAccessExceptions.Throw, which
 * always ends in a throw, either mapped or the original.
 */
using System;
using System.Collections;

namespace AlvoVex.GoldenAccess {
	
public partial class Management : IDisposable {
	public const string EVERYONE_GROUP = "TODOS";
	private User objUser;
	private global::GoldenAccess.Access objGoldenAccessCOM;

	/// <summary>
	/// Leaves objGoldenAccessCOM null as well, so every data-access method and DataAccessName throw
	/// NullReferenceException until that field is assigned.
	/// </summary>
	public Management() {
		objUser = null;
	}
	public Management(User objUser) {
		this.SetUser(objUser);
	}

	/// <summary>
	/// Libera as referẽncias do COM
	/// </summary>
	public void Dispose() {
		// Releases the Access object held by this instance, if one was set through SetUser.
		if (objGoldenAccessCOM != null)
			System.Runtime.InteropServices.Marshal.ReleaseComObject(objGoldenAccessCOM);
		objGoldenAccessCOM = null;
	}

	/// <summary>
	/// Propriedades
	/// </summary>
	public string DataAccessName {
		get {
			return objGoldenAccessCOM.DataAccessName;
		}
	}
	public User User {
		get {
			return objUser;
		}
	}

	/// <summary>
	/// Adiciona o usuario no DataAccess
	/// </summary>
	public void AddUser(UserInfo objUserInfo) {
		try {
			// GetUserInfoCOM first rebuilds the COM group list from the wrapper's Groups, so group
			// edits made on the .NET side reach COM only through this call.
			global::GoldenAccess.UserInfo objUserInfoCOM = objUserInfo.GetUserInfoCOM();
			// The argument is passed by ref as the COM signature requires; anything COM writes
			// back into the local is not stored in the wrapper.
			objGoldenAccessCOM.DataAccess.AddUser(ref objUserInfoCOM);
		} catch (System.Runtime.InteropServices.COMException exCOM) {
			GoldenAccessExceptions.Throw(exCOM);
		}
	}

	/// <summary>
	/// The array length comes from Count() before enumeration, and slots are filled in collection
	/// order from index 0.
	/// </summary>
	private UserInfo[] GetUserArray(VBA.Collection colUsersCOM) {
		UserInfo[] arrUserInfo;
		System.Collections.IEnumerator enumUsersCOM;
		int i=0;
		
		arrUserInfo = new UserInfo[colUsersCOM.Count()];
		enumUsersCOM = colUsersCOM.GetEnumerator();
		while (enumUsersCOM.MoveNext()) {
			arrUserInfo[i] = new UserInfo((global::GoldenAccess.UserInfo)enumUsersCOM.Current);
			i++;
		}
		return arrUserInfo;
	}
	/// <summary>
	/// Collection items are Group objects; only their GroupInfo is wrapped.
	/// </summary>
	private GroupInfo[] GetGroupArray(VBA.Collection colGroupsCOM) {
		GroupInfo[] arrGroupInfo;
		global::GoldenAccess.Group objGroupCOM;
		System.Collections.IEnumerator enumGroupsCOM;
		int i = 0;
		
		arrGroupInfo = new GroupInfo[colGroupsCOM.Count()];
		enumGroupsCOM = colGroupsCOM.GetEnumerator();
		while (enumGroupsCOM.MoveNext()) {
			objGroupCOM = (global::GoldenAccess.Group) enumGroupsCOM.Current;
			arrGroupInfo[i] = new GroupInfo(objGroupCOM.GroupInfo);
			i++;
		}
		return arrGroupInfo;
	}

	private IMemberInfo[] GetMemberArray(global::GoldenAccess.MembersResultSet objMembersResultSetCOM) {
		global::GoldenAccess.IMember objMemberCOM;
		global::GoldenAccess.User objUserCOM;
		global::GoldenAccess.Group objGroupCOM;
		// MembersCount is the number of objects returned, which can be smaller than MembersFound
		// when MaxResultCount limits the search.
		IMemberInfo[] arrIMemberInfo = new IMemberInfo[(int) objMembersResultSetCOM.MembersCount];

		for (int i = 0; i < objMembersResultSetCOM.MembersCount; i++) {
			// get_Members is indexed from 1, so result slot i holds member i+1: with two members,
			// slots 0 and 1 receive members 1 and 2.
			objMemberCOM = (global::GoldenAccess.IMember) objMembersResultSetCOM.get_Members(i+1);
			// Any member that is not a User is cast to Group; a member of another type would throw
			// InvalidCastException.
			if (objMemberCOM is global::GoldenAccess.User) {
				objUserCOM = (global::GoldenAccess.User) objMemberCOM;
				arrIMemberInfo[i] = new UserInfo(objUserCOM.UserInfo);
			} else {
				objGroupCOM = (global::GoldenAccess.Group) objMemberCOM;
				arrIMemberInfo[i] = new GroupInfo(objGroupCOM.GroupInfo);
			}
		}
		return arrIMemberInfo;
	}

	/// <summary>
	/// Efetua a consulta dos usuarios em busca do usuarios selecionados
	/// </summary>
	public virtual MembersResultSet GetMembers(MembersQueryInfo objMembersQueryInfo) {
		global::GoldenAccess.MembersResultSet objMembersResultSetCOM = null;
		global::GoldenAccess.MemberType objMemberTypeCOM;
		// mtAny and any value outside the two named cases map to the COM mtAny.
		switch (objMembersQueryInfo.MemberType) {
			case MemberType.mtUser:
				objMemberTypeCOM = global::GoldenAccess.MemberType.mtUser;
				break;
			case MemberType.mtGroup:
				objMemberTypeCOM = global::GoldenAccess.MemberType.mtGroup;
				break;
			default:
				objMemberTypeCOM = global::GoldenAccess.MemberType.mtAny;
				break;
		}
		// Declared outside the try so the finally can release whatever was created, even if the
		// search throws.
		global::GoldenAccess.MembersQueryInfo m = null;
		try {
			m = new global::GoldenAccess.MembersQueryInfo();
			System.Collections.IDictionaryEnumerator enumHash = objMembersQueryInfo.Fields.GetEnumerator();
			while (enumHash.MoveNext()) {
				// Keys are converted with ToString, so non-string keys are accepted here, unlike
				// GetDataRow.
				m.Fields.AddCol(enumHash.Key.ToString(), enumHash.Value);
			}
			m.AndOperator = objMembersQueryInfo.AndOperator;
			m.MemberType = objMemberTypeCOM;
			m.OrderField = objMembersQueryInfo.OrderField;
			m.IncludeDisabled = objMembersQueryInfo.IncludeDisabled;
			// The long limit is cast to int for COM.
			m.MaxResultCount = (int)objMembersQueryInfo.MaxResultCount;
			objMembersResultSetCOM = objGoldenAccessCOM.DataAccess.SearchForMembers(ref m);
			// The wrappers are built before the finally block runs, so they are complete before
			// the result set is released. There is no COMException catch in this method, so search
			// errors reach the caller unmapped.
			return new MembersResultSet(objMembersResultSetCOM.MembersFound, GetMemberArray(objMembersResultSetCOM));
		} finally {
			if (m!=null) {
				System.Runtime.InteropServices.Marshal.ReleaseComObject(m);
				m = null;
			}
			if (objMembersResultSetCOM!=null) {
				System.Runtime.InteropServices.Marshal.ReleaseComObject(objMembersResultSetCOM);
				objMembersResultSetCOM = null;
			}
		}
	}

	/// <summary>
	/// Retorna um usuario a partir do login
	/// se o login não exite retorna null
	/// </summary>
	public UserInfo GetUser(string sLogin) {
		global::GoldenAccess.User objUserCOM = null;
		UserInfo objUserInfo = null;
		try {
			// The wrapper is built from the User's UserInfo. The finally releases only the User
			// object, and the info object stays referenced by the new wrapper.
			objUserCOM = objGoldenAccessCOM.DataAccess.GetUser(sLogin);
			objUserInfo = new UserInfo(objUserCOM.UserInfo);
		} catch (System.Runtime.InteropServices.COMException exCOM) {
			GoldenAccessExceptions.Throw(exCOM);
		} finally {
			if (objUserCOM!=null) {
				System.Runtime.InteropServices.Marshal.ReleaseComObject(objUserCOM);
				objUserCOM = null;
			}
		}
		// Reached only when both steps succeeded, because a COMException is always rethrown by
		// Throw.
		return objUserInfo;
	}

	/// <summary>
	/// Verifica se o usuario pode ser deletado, caso não este gera erro
	/// Pode dar erro se o usuario esta em uso
	/// </summary>
	public void CheckDeletionMember(string sLogin) {
		try {
			// Nothing is returned; a refusal can only surface as an exception.
			objGoldenAccessCOM.DataAccess.CheckDeletionMember(sLogin);
		} catch (System.Runtime.InteropServices.COMException exCOM) {
			GoldenAccessExceptions.Throw(exCOM);
		}
	}

	/// <summary>
	/// Deleta um membro do DataAccess
	/// </summary>
	public void DeleteMember(string sLogin) {
		try {
			objGoldenAccessCOM.DataAccess.DeleteMember(sLogin);
		} catch (System.Runtime.InteropServices.COMException exCOM) {
			GoldenAccessExceptions.Throw(exCOM);
		}
	}

	/// <summary>
	/// Atualiza as informações do usuario
	/// </summary>
	public void UpdateUser(UserInfo objUserInfo) {
		try {
			// Same group rebuild as in AddUser: the COM object sent is the one the wrapper holds,
			// with groups refreshed from Groups.
			global::GoldenAccess.UserInfo objUserInfoCOM = objUserInfo.GetUserInfoCOM();
			objGoldenAccessCOM.DataAccess.UpdateUser(ref objUserInfoCOM);
		} catch (System.Runtime.InteropServices.COMException exCOM) {
			GoldenAccessExceptions.Throw(exCOM);
		}
	}

	/// <summary>
	/// Altera a senha de um usuário
	/// </summary>
	public void ChangePassword(string sLogin, string sOldPassword, string sNewPassword) {
		try {
			objGoldenAccessCOM.DataAccess.ChangePassword(sLogin, sOldPassword, sNewPassword);
		} catch (System.Runtime.InteropServices.COMException exCOM) {
			GoldenAccessExceptions.Throw(exCOM);
		}
	}
	public void ChangePasswordEx(string sLogin, string sNewPassword) {
		try {
			// Takes no old password, unlike ChangePassword.
			objGoldenAccessCOM.DataAccess.ChangePasswordEx(sLogin, sNewPassword);
		} catch (System.Runtime.InteropServices.COMException exCOM) {
			GoldenAccessExceptions.Throw(exCOM);
		}
	}
	/// <summary>
	/// Adicioan um novo grupo ao DataAccess
	/// </summary>
	public void AddGroup(GroupInfo objGroupInfo) {
		try {
			// GroupInfo hands over its COM object unchanged; no list is rebuilt as for users.
			global::GoldenAccess.GroupInfo objGroupInfoCOM = objGroupInfo.GetGroupInfoCOM();
			objGoldenAccessCOM.DataAccess.AddGroup(ref objGroupInfoCOM);
		} catch (System.Runtime.InteropServices.COMException exCOM) {
			GoldenAccessExceptions.Throw(exCOM);
		}
	}

	/// <summary>
	/// Atualiza as informações de um grupo
	/// </summary>
	public void UpdateGroup(GroupInfo objGroupInfo) {
		try {
			global::GoldenAccess.GroupInfo objGroupInfoCOM = objGroupInfo.GetGroupInfoCOM();
			objGoldenAccessCOM.DataAccess.UpdateGroup(ref objGroupInfoCOM);
		} catch (System.Runtime.InteropServices.COMException exCOM) {
			GoldenAccessExceptions.Throw(exCOM);
		}
	}

	/// <summary>
	/// Retorna um grupo a partir do login
	/// se o login não exite retorna null
	/// </summary>
	public GroupInfo GetGroup(string sLogin, bool bLoadUsers) {
		global::GoldenAccess.Group objGroupCOM = null;
		GroupInfo objGroupInfo = null;
		try {
			// bLoadUsers is passed through to COM unchanged.
			objGroupCOM = objGoldenAccessCOM.DataAccess.GetGroup(sLogin, bLoadUsers);
			objGroupInfo = new GroupInfo(objGroupCOM.GroupInfo);
		} catch (System.Runtime.InteropServices.COMException exCOM) {
			GoldenAccessExceptions.Throw(exCOM);
		} finally {
			if (objGroupCOM!=null) {
				System.Runtime.InteropServices.Marshal.ReleaseComObject(objGroupCOM);
				objGroupCOM = null;
			}
		}
		return objGroupInfo;
	}
	/// <summary>
	/// Retorna um usuario ou grupo a partir do login
	/// se o login não exite retorna null
	/// </summary>
	public IMemberInfo GetMember(string sLogin) {
		// There is no try block here: COM errors reach the caller as COMException without mapping,
		// and the returned COM member is not released.
		global::GoldenAccess.IMember objMemberCOM = (global::GoldenAccess.IMember) objGoldenAccessCOM.DataAccess.GetMember(sLogin);
		global::GoldenAccess.User objUserCOM;
		global::GoldenAccess.Group objGroupCOM;
		IMemberInfo objMember;
		// Anything that is not a User is treated as a group, the same rule GetMemberArray uses.
		if (objMemberCOM is global::GoldenAccess.User) {
			objUserCOM = (global::GoldenAccess.User) objMemberCOM;
			objMember = new UserInfo(objUserCOM.UserInfo);
		} else {
			objGroupCOM = (global::GoldenAccess.Group) objMemberCOM;
			objMember = new GroupInfo(objGroupCOM.GroupInfo);
		}
		return objMember;
	}

	/// <summary>
	/// Converte uma hashtable para o DataRow que o
	/// golden necessita
	/// </summary>
	private global::GoldenAccess.DataRow GetDataRow(Hashtable objFields) {
		// Every key is cast to string, so a non-string key throws InvalidCastException. The caller
		// owns the returned DataRow and releases it in its finally.
		global::GoldenAccess.DataRow objDataRow = new global::GoldenAccess.DataRow();
		IDictionaryEnumerator enumHash = objFields.GetEnumerator();
		while (enumHash.MoveNext()) {
			// A null Hashtable makes GetEnumerator throw NullReferenceException before any COM
			// call.
			objDataRow.AddCol((string) enumHash.Key, enumHash.Value);
		}
		return objDataRow;
	}

	/// <summary>
	/// Adiciona informações extras a um usuario
	/// </summary>
	public void AddMemberExtraInfo(string sLogin, Hashtable objFields) {
		global::GoldenAccess.DataRow objDataRowFields = null;
		try {
			objDataRowFields = GetDataRow(objFields);
			objGoldenAccessCOM.DataAccess.AddMemberExtraInfo(sLogin, ref objDataRowFields);
		} catch (System.Runtime.InteropServices.COMException exCOM) {
			GoldenAccessExceptions.Throw(exCOM);
		} finally {
			if (objDataRowFields!=null) {
				System.Runtime.InteropServices.Marshal.ReleaseComObject(objDataRowFields);
				objDataRowFields = null;
			}
		}
	}

	/// <summary>
	/// Atualiza informações extra de um usuario
	/// </summary>
	public void UpdateMemberExtraInfo(string sLogin, Hashtable objKeys, Hashtable objFields) {
		global::GoldenAccess.DataRow objDataRowKeys = null;
		global::GoldenAccess.DataRow objDataRowFields = null;
		try {
			// A null objKeys leaves the keys row null, and null is passed by ref to COM.
			if (objKeys!=null)
				objDataRowKeys = GetDataRow(objKeys);
			// objFields is not null-checked and must be a Hashtable with string keys.
			objDataRowFields = GetDataRow(objFields);
			objGoldenAccessCOM.DataAccess.UpdateMemberExtraInfo(sLogin, ref objDataRowKeys, ref objDataRowFields);
		} catch (System.Runtime.InteropServices.COMException exCOM) {
			GoldenAccessExceptions.Throw(exCOM);
		} finally {
			if (objDataRowKeys!=null) {
				System.Runtime.InteropServices.Marshal.ReleaseComObject(objDataRowKeys);
				objDataRowKeys = null;
			}
			if (objDataRowFields!=null) {
				System.Runtime.InteropServices.Marshal.ReleaseComObject(objDataRowFields);
				objDataRowFields = null;
			}
		}
	}

	/// <summary>
	/// Deleta informações extras de um usuario
	/// </summary>
	public void DeleteMemberExtraInfo(string sLogin, Hashtable objKeys) {
		global::GoldenAccess.DataRow objDataRowKeys = null;
		try {
			// objKeys is required here; null throws NullReferenceException inside GetDataRow, and
			// nothing reaches COM.
			objDataRowKeys = GetDataRow(objKeys);
			objGoldenAccessCOM.DataAccess.DeleteMemberExtraInfo(sLogin, ref objDataRowKeys);
		} catch (System.Runtime.InteropServices.COMException exCOM) {
			GoldenAccessExceptions.Throw(exCOM);
		} finally {
			if (objDataRowKeys!=null) {
				System.Runtime.InteropServices.Marshal.ReleaseComObject(objDataRowKeys);
				objDataRowKeys = null;
			}
		}
	}

	/// <summary>
	/// Retorna as informações dos campos
	/// </summary>
	public Hashtable GetFieldsInfo(bool bLoadSystemFields) {
		Hashtable htFieldsInfo = new Hashtable();
		FieldInfo objFieldInfo;
		VBA.Collection objCOMColFieldInfo = null;
		global::GoldenAccess.FieldInfo objColFieldInfoCOM = null;
		try {
			// bLoadSystemFields is passed through to COM unchanged.
			objCOMColFieldInfo = objGoldenAccessCOM.DataAccess.GetFieldsInfo(bLoadSystemFields);
			System.Collections.IEnumerator enumColFieldInfoCOM = objCOMColFieldInfo.GetEnumerator();
			while (enumColFieldInfoCOM.MoveNext()) {
				objColFieldInfoCOM = (global::GoldenAccess.FieldInfo) enumColFieldInfoCOM.Current;
				objFieldInfo = new FieldInfo();
				objFieldInfo.Name = objColFieldInfoCOM.Name;
				objFieldInfo.Description = objColFieldInfoCOM.Description;
				// The numeric code is cast without checking, so COM codes must match FieldType
				// values: 3 becomes Decimal (also named Number). An unlisted code stays an
				// undefined enum value.
				objFieldInfo.DataType = (FieldType) objColFieldInfoCOM.DataType;
				objFieldInfo.Length = objColFieldInfoCOM.Length;
				objFieldInfo.IsMultiValued = objColFieldInfoCOM.IsMultiValued;
				// Hashtable.Add throws ArgumentException on a repeated field name. That is not a
				// COMException, so it escapes the catch, although the finally still releases the
				// collection and the current item.
				htFieldsInfo.Add(objFieldInfo.Name, objFieldInfo);
				// Each COM field info is released once copied. The finally covers only the item in
				// flight when an exception interrupts the loop.
				System.Runtime.InteropServices.Marshal.ReleaseComObject(objColFieldInfoCOM);
				objColFieldInfoCOM = null;
			}
		} catch (System.Runtime.InteropServices.COMException exCOM) {
			GoldenAccessExceptions.Throw(exCOM);
		} finally {
			if (objCOMColFieldInfo!=null) {
				System.Runtime.InteropServices.Marshal.ReleaseComObject(objCOMColFieldInfo);
				objCOMColFieldInfo = null;
			}
			if (objColFieldInfoCOM!=null) {
				System.Runtime.InteropServices.Marshal.ReleaseComObject(objColFieldInfoCOM);
				objColFieldInfoCOM = null;
			}
		}
		return htFieldsInfo;
	}
}
}
