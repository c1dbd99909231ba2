/*
 * Read-only view of an authenticated user built from a GoldenAccess User COM object, as created by
 * Authentication.Login. Group logins are copied into a StringCollection once in the constructor,
 * so the Groups property does not see later COM-side changes. All other properties read the COM
 * object on each access.
 */
using System;
using System.Collections.Specialized;

namespace AlvoVex.GoldenAccess {
	
/// <summary>
/// Informações do usuário
/// </summary>
public class User : IDisposable {
	private global::GoldenAccess.User objUserCOM;
	private StringCollection objGroups;
	private string sDataAccessName;

	public User(global::GoldenAccess.User objUserCOM, string sDataAccessName) {
		this.objUserCOM = objUserCOM;
		this.sDataAccessName = sDataAccessName;
		objGroups = new StringCollection();
		// Groups are read once here; the collection must exist before GetGroups adds to it.
		GetGroups();
	}

	/// <summary>
	/// After this call the properties and objects returned by GetUserCOM refer to a released COM
	/// object.
	/// </summary>
	public void Dispose() {
		System.Runtime.InteropServices.Marshal.ReleaseComObject(objUserCOM);
	}

	public global::GoldenAccess.User GetUserCOM() {
		return objUserCOM;
	}
	
	internal string GetDataAccessName() {
		return sDataAccessName;
	}

	private void GetGroups() {
		System.Collections.IEnumerator e = objUserCOM.Groups.GetEnumerator();
		while (e.MoveNext()) {
			// Each group entry is cast to string; a non-string item throws InvalidCastException.
			objGroups.Add((string)e.Current);
		}
	}

	/// <summary>
	/// Propriedades
	/// </summary>
	public string Login {
		get {
			// The upper-cased value is also what ToString returns.
			return objUserCOM.Login.ToUpper();
		}
	}
	public string Name {
		get {
			return objUserCOM.Name;
		}
	}
	public string EMail {
		get {
			return objUserCOM.EMail;
		}
	}
	public bool ChangePassword {
		get {
			return objUserCOM.ChangePassword;
		}
	}
	public bool IsAdm {
		get {
			return objUserCOM.IsAdm;
		}
	}
	public bool Disabled {
		get {
			return objUserCOM.Disabled;
		}
	}
	public StringCollection Groups {
		get {
			return objGroups;
		}
	}
	public object Fields(string sFieldName) {
		// Multi-valued fields arrive as VBA.Collection and are flattened into a zero-based object
		// array; other values pass through unchanged.
		object objField = objUserCOM.get_Fields(sFieldName);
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
