namespace Golden
{
	using System;
	using System.Runtime.InteropServices;
	using System.Collections;
	using System.Threading;

	/// <summary>
	/// Bridges COM connection-point events to .NET handlers: each added handler gets its own sink
	/// helper, advised on one lazily found connection point.
	/// </summary>
	internal sealed class __Template_EventProvider : __Template_Event, IDisposable
	{
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		
		private UCOMIConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Finds the connection point for the interface given by the GUID below and starts an empty
		/// helper list.
		/// </summary>
		private void Init()
		{
			UCOMIConnectionPoint tmp = null;
			Guid st_iid = new Guid(new byte[] {
				0x9c,0xf3,0x93,0xdd,
				0x4c,0x03,
				0x0f,0x4b,
				0xa6,0x26,
				0x57,0xc6,0x8d,0x99,0x92,0x8a } );
			m_ConnectionPointContainer.FindConnectionPoint(ref st_iid, out tmp);
			m_ConnectionPoint = (UCOMIConnectionPoint)tmp;
			m_aEventSinkHelpers = new ArrayList();
		}

		public void add_Value(__Template_ValueEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				// Null before the first add, or after the last handler was removed.
				if (m_ConnectionPoint == null)
					Init();
				__Template_SinkHelper helper = new __Template_SinkHelper();
				int cookie = 0;
				// The cookie returned here is what Unadvise later needs to detach this exact
				// helper.
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_ValueDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		public void remove_Value(__Template_ValueEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				int len = m_aEventSinkHelpers.Count;
				for (int i = 0; i < len; i++)
				{
					__Template_SinkHelper helper = (__Template_SinkHelper)m_aEventSinkHelpers[i];
					if ((helper.m_ValueDelegate != null) && helper.m_ValueDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						// len counts helpers before removal, so this holds when the last one went;
						// the next add then calls Init again.
						if ((len - 1) == 0)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						// Only the first helper matching the handler is removed.
						break;
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		public __Template_EventProvider(Object container)
		{
			m_ConnectionPointContainer = (UCOMIConnectionPointContainer)container;
		}
		
		#region IDisposable Support

		public void Dispose(){
			GC.SuppressFinalize(this);
        }

        #endregion
    }
}
