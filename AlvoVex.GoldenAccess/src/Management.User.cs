using System;

namespace AlvoVex.GoldenAccess {

public partial class Management {
	/// <summary>
	/// Guarda o usuario e abre o DataAccess em que ele foi autenticado
	/// </summary>
	public void SetUser(User objUser) {
		this.objUser = objUser;
		try {
			objGoldenAccessCOM = new global::GoldenAccess.Access();
			objGoldenAccessCOM.Init(objUser.GetDataAccessName());
		} catch (System.Runtime.InteropServices.COMException exCOM) {
			GoldenAccessExceptions.Throw(exCOM);
		}
	}
}
}
