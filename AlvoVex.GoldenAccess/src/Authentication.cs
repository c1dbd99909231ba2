/*
 * Opens a GoldenAccess Access COM object for a named data source and checks logins against it.
 * Login returns a User wrapper that keeps the data source name. COM errors go through
 * GoldenAccessExceptions.Throw, which throws on every path, so code after each catch runs only
 * when the COM call succeeded.
 */
using System;

namespace AlvoVex.GoldenAccess {
public class Authentication : IDisposable {
	private global::GoldenAccess.Access objGoldenAccessCOM;

	public Authentication(string sDataAccessName) {
		try {
			objGoldenAccessCOM = new global::GoldenAccess.Access();
			objGoldenAccessCOM.Init(sDataAccessName);
		} catch (System.Runtime.InteropServices.COMException exCOM) {
			GoldenAccessExceptions.Throw(exCOM);
		}
	}
	
	/// <summary>
	/// Efetua a autenticação do usuário
	/// </summary>
	public User Login(string sLogin, string sPassword) {
		User objUser;
		global::GoldenAccess.User objUserCOM = null;
		try {
			objUserCOM = objGoldenAccessCOM.Authenticate(sLogin, sPassword);
		} catch (System.Runtime.InteropServices.COMException exCOM) {
			GoldenAccessExceptions.Throw(exCOM);
		}
		objUser = new User(objUserCOM, objGoldenAccessCOM.DataAccessName);
		return objUser;
	}

	/// <summary>
	/// Libera o objeto do COM
	/// </summary>
	public void Dispose() {
		// Releases only the Access object; a User returned by Login holds its own COM reference
		// and needs its own Dispose.
		System.Runtime.InteropServices.Marshal.ReleaseComObject(objGoldenAccessCOM);
	}
}
}
