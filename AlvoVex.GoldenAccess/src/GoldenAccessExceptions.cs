using System;

namespace AlvoVex.GoldenAccess {
	
/// <summary> 
///		Classe para tratar as exceptions de COM no GoldenAccess 
/// </summary>
public class GoldenAccessExceptions {
	/// <summary>
	/// COM errors raised from VB with vbObjectError carry this base. Subtracting it leaves the
	/// component's own number, e.g. 0x800403E8 - 0x80040000 = 1000.
	/// </summary>
	public static int VB_OBJECT_ERROR = unchecked((int)0x80040000);
	/// <summary>
	/// Never returns normally. Every path throws, so callers can rely on nothing after their catch
	/// block running once a COMException is caught.
	/// </summary>
	public static void Throw(System.Runtime.InteropServices.COMException objCOMException) {
		// Only the listed offsets map to typed exceptions. Any other code, including errors that
		// did not come from the component, falls to the default case.
		switch (objCOMException.ErrorCode - GoldenAccessExceptions.VB_OBJECT_ERROR) {
			case 1000: 
				throw new UserNotFoundException(objCOMException);
			case 1001:
				throw new GroupNotFoundException(objCOMException);
			case 1006:
				throw new DataAccessCreateException(objCOMException);
			case 1008:
				throw new DataAccessListReadException(objCOMException);
			case 1013:
				throw new UpdateUserException(objCOMException);
			case 1014:
				throw new UpdateGroupException(objCOMException);
			case 1020:
				throw new DeleteGroupFilledException(objCOMException);
			case 1021:
				throw new DeleteEveryoneGroupException(objCOMException);
			case 1023:
				throw new UserDisabledException(objCOMException);
			case 1024:
				throw new AuthenticatedUserRequiredException(objCOMException);
			case 1025:
				throw new UserAccessDeniedException(objCOMException);
			case 1026:
				throw new LoginFormatException(objCOMException);
			case 1027:
				throw new AttributeRequiredException(objCOMException);
			case 1028:
				throw new FieldsInfoException(objCOMException);
			default:
				// Unmapped codes are rethrown as the same COMException object, so callers still
				// see the raw HRESULT.
				throw objCOMException;
		}
	}
}

/// <summary>
/// Usuario não localizado
/// </summary>
public class UserNotFoundException : Exception {
	/// <summary>
	/// Only the COM message is kept. The original exception and its ErrorCode are not attached as
	/// InnerException.
	/// </summary>
	public UserNotFoundException(System.Runtime.InteropServices.COMException objCOMException):
		base(objCOMException.Message)
	{
	}
}

/// <summary>
/// Grupo não localizado
/// </summary>
public class GroupNotFoundException : Exception {
	public GroupNotFoundException(System.Runtime.InteropServices.COMException objCOMException):
		base(objCOMException.Message)
	{
	}
}

/// <summary>
/// Erro ao abrir a origem dos dados para acesso
/// </summary>
public class DataAccessCreateException : Exception {
	public DataAccessCreateException(System.Runtime.InteropServices.COMException objCOMException):
		base(objCOMException.Message)
	{
	}
}

/// <summary>
/// Erro ao abrir a listagem dos dados para acesso
/// </summary>
public class DataAccessListReadException : Exception {
	public DataAccessListReadException(System.Runtime.InteropServices.COMException objCOMException):
		base(objCOMException.Message)
	{
	}
}

/// <summary>
/// Erro ao atualizar usuario
/// </summary>
public class UpdateUserException : Exception {
	public UpdateUserException(System.Runtime.InteropServices.COMException objCOMException):
		base(objCOMException.Message)
	{
	}
}

/// <summary>
/// Erro ao atualizar grupo
/// </summary>
public class UpdateGroupException : Exception {
	public UpdateGroupException(System.Runtime.InteropServices.COMException objCOMException):
		base(objCOMException.Message)
	{
	}
}

/// <summary>
/// Erro ao deletar grupo com usuarios
/// </summary>
public class DeleteGroupFilledException : Exception {
	public DeleteGroupFilledException(System.Runtime.InteropServices.COMException objCOMException):
		base(objCOMException.Message)
	{
	}
}

/// <summary>
/// Erro ao deletar grupo Todos
/// </summary>
public class DeleteEveryoneGroupException : Exception {
	public DeleteEveryoneGroupException(System.Runtime.InteropServices.COMException objCOMException):
		base(objCOMException.Message)
	{
	}
}

/// <summary>
/// Usuário desabilitado tentando usar o sistema
/// </summary>
public class UserDisabledException : Exception {
	public UserDisabledException(System.Runtime.InteropServices.COMException objCOMException):
		base(objCOMException.Message)
	{
	}
}

/// <summary>
/// Usuario tentando usar o sistema sem se autenticar
/// </summary>
public class AuthenticatedUserRequiredException : Exception {
	public AuthenticatedUserRequiredException(System.Runtime.InteropServices.COMException objCOMException):
		base(objCOMException.Message)
	{

	}
}

/// <summary>
/// Usuario não tem permissões para acessar a opção
/// </summary>
public class UserAccessDeniedException : Exception {
	public UserAccessDeniedException(System.Runtime.InteropServices.COMException objCOMException):
		base(objCOMException.Message)
	{

	}
}

/// <summary>
/// Login não esta no formato desejado
/// </summary>
public class LoginFormatException : Exception {
	public LoginFormatException(System.Runtime.InteropServices.COMException objCOMException):
		base(objCOMException.Message)
	{

	}
}

/// <summary>
/// Atributo obrigatório não informado
/// </summary>
public class AttributeRequiredException : Exception {
	public AttributeRequiredException(System.Runtime.InteropServices.COMException objCOMException):
		base(objCOMException.Message)
	{

	}
}

/// <summary>
/// Campos não existem ou formatação errada
/// </summary>
public class FieldsInfoException : Exception {
	public FieldsInfoException(System.Runtime.InteropServices.COMException objCOMException):
		base(objCOMException.Message)
	{

	}
}
}
