/*
 * Wraps the caller's list of UserApplication objects, holding a reference to it rather than a
 * copy, and looks entries up by exact, case-sensitive name. At most one entry is marked selected.
 */
using System.Collections;
using AlvoVex.GoldenPortal.Exceptions;

namespace AlvoVex.GoldenPortal.Connected.Portal
{
	/// <summary>
	/// As aplicações do usuário, das quais uma pode estar selecionada
	/// </summary>
	public class Applications : IEnumerable
	{
		private ArrayList m_objApplications;

		public Applications(ArrayList objApplications)
		{
			m_objApplications = objApplications;
		}

		public int Count
		{
			get{return m_objApplications.Count;}
		}

		public UserApplication GetApplication(string sName)
		{
			foreach (UserApplication objApplication in m_objApplications)
			{
				if (objApplication.Name == sName)
				{
					return objApplication;
				}
			}
			throw new ApplicationNotFoundException("Aplicação '" + sName + "' não existe.");
		}

		public UserApplication SetSelectedApplication(string sName)
		{
			// An unknown name throws here, before any flag changes, so the current selection stays
			// as it was.
			UserApplication objSelected = GetApplication(sName);
			foreach (UserApplication objApplication in m_objApplications)
			{
				// The match is by reference, so when two entries share a name, only the first one
				// is selected.
				objApplication.Selected = (objApplication == objSelected);
			}
			return objSelected;
		}

		public IEnumerator GetEnumerator()
		{
			return m_objApplications.GetEnumerator();
		}
	}
}
