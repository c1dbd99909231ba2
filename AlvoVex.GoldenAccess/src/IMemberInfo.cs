/*
 * Common read view over UserInfo and GroupInfo, returned by member searches.
 */
using System;

namespace AlvoVex.GoldenAccess {
	
public interface IMemberInfo: IDisposable {
	string Login {get;}
	string Name {get;}
	object Fields(string sFieldName);
}
}
