/*
 * Wraps a GoldenAccess GroupInfo COM object as a group member. The object is either created fresh
 * or handed over by Management, which passes it back to COM through GetGroupInfoCOM in AddGroup
 * and UpdateGroup. Properties read and write straight through to the COM object.
 */
using System;

namespace AlvoVex.GoldenAccess {

public class GroupInfo : IMemberInfo, IDisposable, IComparable {
	private global::GoldenAccess.GroupInfo objGroupInfoCOM;

	public GroupInfo() {
		objGroupInfoCOM = new global::GoldenAccess.GroupInfo();
	}

	internal GroupInfo(global::GoldenAccess.GroupInfo objGroupInfoCOM) {
		this.objGroupInfoCOM = objGroupInfoCOM;
	}

	public void Dispose() {
		// The null check and reset make a second Dispose do nothing, but any property used
		// afterwards throws NullReferenceException.
		if (objGroupInfoCOM != null)
			System.Runtime.InteropServices.Marshal.ReleaseComObject(objGroupInfoCOM);
		objGroupInfoCOM = null;
	}

	internal global::GoldenAccess.GroupInfo GetGroupInfoCOM() {
		return objGroupInfoCOM;
	}

	/// <summary>
	/// Propriedades
	/// </summary>
	public string Login {
		get {
			// Reads come back upper-cased while the setter stores the value as given: set "abc",
			// read "ABC".
			return objGroupInfoCOM.Login.ToUpper();
		}
		set {
			objGroupInfoCOM.Login = value;
		}
	}
	public string Name {
		get {
			return objGroupInfoCOM.Name;
		}
		set {
			objGroupInfoCOM.Name = value;
		}
	}
	public bool Disabled {
		get {
			return objGroupInfoCOM.Disabled;
		}
		set {
			objGroupInfoCOM.Disabled = value;
		}
	}
	public object Fields(string sFieldName) {
		object objField = objGroupInfoCOM.get_Fields(sFieldName);
		// A multi-valued field arrives as a VBA.Collection and is copied into a zero-based array,
		// so three ids become an object[3]. Any other value is returned unchanged.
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
	public object[] ApplicationsIds {
		get {
			// The cast needs the field to come back as a collection; a single scalar value makes
			// it throw InvalidCastException.
			return (object[])this.Fields("colintIdApplications");
		}
	}
	public override string ToString() {
		return Name;
	}

	/// <summary>
	/// Compara se o objeto eh um grupo e baseado  no login
	/// </summary>
	public int CompareTo(object obj) {
		// Compares against another GroupInfo or a login string. Any other argument throws.
		if (obj is GroupInfo) {
			obj = ((GroupInfo) obj).Login;
		}
		if (! (obj is string)) {
			throw new ArgumentException("objeto não é um GroupInfo");
		}
		string compareString = (string) obj;
		// Both sides are upper-cased, so "admin" and "ADMIN" compare as 0; ordering follows the
		// culture-sensitive string comparison.
		return this.Login.ToUpper().CompareTo(compareString.ToUpper());
	}
}
}
