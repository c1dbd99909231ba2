using System.Collections;

namespace AlvoVex.GoldenAccess {
/// <summary>
/// Tipos de membros que o usuario pode acessar
/// </summary>
public enum MemberType {
	mtAny = 0,
	mtUser = 1,
	mtGroup = 2,
	None = mtAny,
	UserGroup = mtAny,
	User = mtUser,
	Group = mtGroup
}

public class MembersQueryInfo {
	/// <summary>
	/// Bracketed names stand for the component's built-in fields. Use them as keys in Fields
	/// alongside ordinary field names.
	/// </summary>
	public const string LOGIN_FIELD = "[LOGIN_FIELD]";
	public const string NAME_FIELD = "[NAME_FIELD]";
	public const string EMAIL_FIELD = "[EMAIL_FIELD]";
	public const string GROUPS_FIELD = "[GROUPS_FIELD]";
	public const string DISABLED_FIELD = "[DISABLED_FIELD]";
	public const string ISADM_FIELD = "[ISADM_FIELD]";
	public const string CHANGE_PASSWORD_FIELD = "[CHANGE_PASSWORD_FIELD]";
	public const string ORDER_ASC = ">";
	public const string ORDER_DESC = "<";
	
	/// <summary>
	/// Keys are copied with ToString and values as-is into the COM query in Management.GetMembers.
	/// </summary>
	private Hashtable objFields;
	
	/// <summary>
	/// Any value other than mtUser or mtGroup is sent to the component as mtAny.
	/// </summary>
	public MemberType MemberType = MemberType.mtAny;

	/// <summary>
	/// Campo a ordenar pode estar seguido de > ou < para ordernar 
	/// crescente e decrescente respectivamente 
	/// </summary>
	public string OrderField = "";

	/// <summary>
	/// Inclui os membros desabilitados
	/// </summary>
	public bool IncludeDisabled = true;

	/// <summary>
	/// (TRUE)Operador AND - todas as condições precisão ser TRUE,
	/// (FALSE) Operador OR - pelo menos uma condição TRUE
	/// </summary>
	public bool AndOperator = true;

	/// <summary>
	/// Máximo de registros no retorno, Usado para limitar o retorno
	/// Se não informate ou colcoar 0 será a quantidade permitida pelo DataAccess
	/// </summary>
	public long MaxResultCount = 0;

	public MembersQueryInfo() {
		objFields = new Hashtable();
	}

	public Hashtable Fields {
		get {
			return objFields;
		}
	}
}
}
