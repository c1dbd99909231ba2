/*
 * Editable user record wrapping a GoldenAccess UserInfo COM object; Management passes it to COM
 * for add and update. Scalar properties write straight through to COM. Group membership is kept in
 * a .NET StringCollection, filled from COM when an existing object is wrapped. It is written back
 * only when GetUserInfoCOM runs, which Management calls right before AddUser and UpdateUser.
 */
using System;
using System.Collections.Specialized;

namespace AlvoVex.GoldenAccess {
	
/// <summary>
/// Informações do usuário
/// </summary>
public class UserInfo: IMemberInfo, IDisposable {
	private global::GoldenAccess.UserInfo objUserInfoCOM;
	private StringCollection objGroups;

	public UserInfo() {
		objUserInfoCOM = new global::GoldenAccess.UserInfo();
		objGroups = new StringCollection();
	}

	/// <summary>
	/// Copies COM group logins into Groups once; later edits to Groups change nothing in COM until
	/// GetUserInfoCOM runs.
	/// </summary>
	internal UserInfo(global::GoldenAccess.UserInfo objUserInfoCOM) {
		this.objUserInfoCOM = objUserInfoCOM;
		objGroups = new StringCollection();
		GetGroups();
	}

	/// <summary>
	/// Releases the COM object without a null check; the wrapper must not be used afterwards.
	/// </summary>
	public void Dispose() {
		System.Runtime.InteropServices.Marshal.ReleaseComObject(objUserInfoCOM);
	}

	internal global::GoldenAccess.UserInfo GetUserInfoCOM() {
		// Reconstrói os grupos do COM a partir de Groups
		object objIndex = 1;
		// Index 1 is removed on each pass because VBA collections are 1-based and shift down after
		// a removal; three groups take three Remove calls before Count() reaches 0.
		while (objUserInfoCOM.Groups.Count() > 0) {
			objUserInfoCOM.Groups.Remove(ref objIndex);
		}
		// Groups are appended in StringCollection order, so COM ends up holding exactly the
		// current contents of Groups.
		SetGroups();
		return objUserInfoCOM;
	}

	private void SetGroups() {
		object objCollectionValue;
		// Type.Missing leaves the optional key, before and after arguments of Collection.Add
		// unset, so each group is appended at the end with no key.
		object objCollectionKey = System.Type.Missing;
		System.Collections.Specialized.StringEnumerator enumGroups = objGroups.GetEnumerator();
		while (enumGroups.MoveNext()) {
			objCollectionValue = enumGroups.Current;
			objUserInfoCOM.Groups.Add(ref objCollectionValue, ref objCollectionKey, ref objCollectionKey, ref objCollectionKey);
		}
	}
	private void GetGroups() {
		System.Collections.IEnumerator e = objUserInfoCOM.Groups.GetEnumerator();
		while (e.MoveNext()) {
			// Each entry is cast to string; a non-string item throws InvalidCastException.
			objGroups.Add((string)e.Current);
		}
	}

	/// <summary>
	/// Propriedades
	/// </summary>
	public string Login {
		get {
			// Reads are upper-cased while the setter stores the value as given: set "abc", read
			// "ABC".
			return objUserInfoCOM.Login.ToUpper();
		}
		set {
			objUserInfoCOM.Login = value;
		}
	}
	public string Password {
		get {
			return objUserInfoCOM.Password;
		}
		set {
			objUserInfoCOM.Password = value;
		}
	}
	public string Name {
		get {
			return objUserInfoCOM.Name;
		}
		set {
			objUserInfoCOM.Name = value;
		}
	}
	public string EMail {
		get {
			return objUserInfoCOM.EMail;
		}
		set {
			objUserInfoCOM.EMail = value;
		}
	}
	public bool IsAdm {
		get {
			return objUserInfoCOM.IsAdm;
		}
		set {
			objUserInfoCOM.IsAdm = value;
		}
	}
	public bool Disabled {
		get {
			return objUserInfoCOM.Disabled;
		}
		set {
			objUserInfoCOM.Disabled = value;
		}
	}
	public bool ChangePassword {
		get {
			return objUserInfoCOM.ChangePassword;
		}
		set {
			objUserInfoCOM.ChangePassword = value;
		}
	}
	public StringCollection Groups {
		get {
			return objGroups;
		}
	}
	public object Fields(string sFieldName) {
		// A VBA.Collection value is copied into a zero-based array sized by Count(); any other
		// value is returned unchanged.
		object objField = objUserInfoCOM.get_Fields(sFieldName);
		if (objField is VBA.Collection) {
			System.Collections.IEnumerator e;
			VBA.Collection col = (VBA.Collection)objField;
			int i = 0;
			object[] result;

			result = new object[col.Count()];
			e = col.GetEnumerator();
			while (e.MoveNext()) {
				result[i++] = e.Current;
			}
			return result;
		}
		return objField;
	}

	public override string ToString() {
		return this.Login;
	}
}
}
