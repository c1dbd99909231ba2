using System;

namespace AlvoVex.GoldenAccess {
	
/// <summary>
/// Tipos de dados de um campo
/// do sistema a controlar os acessos
/// </summary>
public enum FieldType {
	/// <summary>
	/// Numeric values are cast directly from the COM DataType in Management.GetFieldsInfo, so they
	/// must stay in step with the component's codes.
	/// </summary>
	Unknow = 0,
	String = 1,
	Integer = 2,
	Decimal = 3,
	Boolean = 4,
	Date = 5,
	Time = 6,
	Binary = 7,
	Number = Decimal,
	DateTime = Date
}

/// <summary>
/// Informações de um campo de usuario ou grupo
/// </summary>
public sealed class FieldInfo {
	public string Name;
	public string Description;
	public FieldType DataType;
	public long Length;
	public bool IsMultiValued;

	/// <summary>
	/// Internal, so instances come only from GetFieldsInfo. Defaults stand until that method fills
	/// each field.
	/// </summary>
	internal FieldInfo() {
		Name = "";
		Description = "";
		DataType = FieldType.Unknow;
		Length = 0;
		IsMultiValued = false;
	}
}
}
