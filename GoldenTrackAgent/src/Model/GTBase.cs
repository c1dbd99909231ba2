/*
 * Represents one database of an application: its name, whether GTReader should query it, its
 * processes, and a link back to the owning application. GTBaseCollection keys bases by name.
 */
using System;
using System.Collections;
using System.ServiceProcess;

namespace GoldenTrackAgent.Model
{
	/// <summary>
	/// Summary description for Base.
	/// </summary>
	public class GTBase
	{
		private string m_sName;
		/// <summary>
		/// False unless the base file sets it; only bases with true are queried for processes.
		/// </summary>
		private bool m_bUseTimedStage;
		private GTProcessCollection m_objProcesses;
		private GTApplication m_objApplication;
		public GTBase(string sName, GTApplication m_objApplication)
		{
			this.m_sName = sName;						
			this.m_objApplication = m_objApplication;
			this.m_objProcesses = new GTProcessCollection();
		}

		public string Name
		{
			get
			{
				return this.m_sName;
			}

			set
			{
				this.m_sName = value;
			}
		}

		public bool UseTimedStage
		{
			get
			{
				return m_bUseTimedStage;
			}

			set
			{
				m_bUseTimedStage = value;
			}
		}

		public GTProcessCollection Processes
		{
			get
			{
				return this.m_objProcesses;
			}
		}

		public GTApplication Application
		{
			get
			{
				return this.m_objApplication;
			}
		}
	}

	public class GTBaseCollection
	{
		private IDictionary m_objBases;

		public GTBaseCollection()
		{
			this.m_objBases = new Hashtable();
		}
		
		/// <summary>
		/// Name is the key, so it must be set before the base is added; a base with a duplicate
		/// name is ignored.
		/// </summary>
		public void add(GTBase objBase)
		{
			if(!this.m_objBases.Contains(objBase.Name))
			{
				this.m_objBases.Add(objBase.Name,objBase);
			}
		}

		public ICollection Values
		{
			get
			{
				return this.m_objBases.Values;
			}
		}

		public void Clear()
		{
			this.m_objBases.Clear();
		}

		public void Remover(string key)
		{
			m_objBases.Remove(key);
		}
	}
}
