namespace AlvoVex.GoldenAccess {
public class MembersResultSet {
	private long lMembersFound;
	private IMemberInfo[] aobjMembers;

	/// <summary>
	/// MembersFound can exceed Members.Length when MaxResultCount limited the rows returned.
	/// </summary>
	internal MembersResultSet(long lMembersFound, IMemberInfo[] aobjMembers) {
		this.lMembersFound = lMembersFound;
		this.aobjMembers = aobjMembers;
	}

	/// <summary>
	/// Número de membros casados mesmo se for limitado o número de objetos retornados 
	/// </summary>
	public long MembersFound {
		get {
			return lMembersFound;
		}
	}

	/// <summary>
	/// Lista com os objetos retornados
	/// </summary>
	public IMemberInfo[] Members {
		get {
			return aobjMembers;
		}
	}
}
}
