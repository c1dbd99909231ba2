/*
 * Declares a mapped object member: name, description, kind, data type, a settable value, a
 * tag-wrapped highlighted value, and Sincronize.
 */
using System;

namespace AlvoVex.Data.LightBaseProvider.ObjectMap
{
	/// <summary>
	/// Summary description for iObjectMember.
	/// </summary>
	internal interface IObjectMember
	{
		string Name {get;}
		string Description {get;}
		eMemberType Type {get;}
		string DataTypeName {get;}
		Type DataType {get;}
		object Value {get;set;}
		object GetHighLightedValue(string sStartTag, string sEndTag);
		void Sincronize();
	}
}
