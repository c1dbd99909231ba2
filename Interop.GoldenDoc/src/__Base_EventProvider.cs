/*
 * Connects .NET delegates to a COM object's connection-point events. The first subscription looks
 * up the event connection point on the wrapped container. Each subscription then advises a new
 * sink helper, which is kept in a list with its cookie. Unsubscribing unadvises the first sink
 * holding an equal delegate; removing the last one releases the connection point, so the next
 * subscription looks it up again. Add and remove calls lock on the provider instance.
 */
using System;
using System.Runtime.InteropServices;

namespace GoldenDoc
{
	#pragma warning disable 1591


	#region Event support classes

	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(false)]
	internal sealed partial class __Base_EventProvider : __Base_Event, IDisposable
		{
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;
		private System.Collections.ArrayList m_aEventSinkHelpers;
		private UCOMIConnectionPoint m_ConnectionPoint;

		private void Init()
			{
			UCOMIConnectionPoint tmp = null;
			// Interface ID of the outgoing event interface requested from the container.
			Guid g = new Guid(0x47EC08D7, 0x9CA2, 0x473B, 0x9D, 0xF2, 0xDA, 0xFF, 0x91, 0x1D, 0xED, 0xE1);
			m_ConnectionPointContainer.FindConnectionPoint(ref g, out tmp);
			m_ConnectionPoint = tmp;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
			}

		public void add_Value(__Base_ValueEventHandler value)
			{
			lock(this)
				{
				if(null == m_ConnectionPoint)
					{
					Init();
					}
				// Each handler gets its own sink and its own Advise cookie, so every added
				// delegate is a separate COM-side subscription.
				__Base_SinkHelper eventSink = new __Base_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(eventSink, out cookie);
				eventSink.m_dwCookie = cookie;
				eventSink.m_ValueDelegate = value;
				m_aEventSinkHelpers.Add(eventSink);
				}
			}

		public void remove_Value(__Base_ValueEventHandler value)
			{
			lock(this)
				{
				int count = m_aEventSinkHelpers.Count;
				for(int i = 0; i < count; i++)
					{
					__Base_SinkHelper eventSink = (__Base_SinkHelper)m_aEventSinkHelpers[i];
					if(null != eventSink.m_ValueDelegate && eventSink.m_ValueDelegate.Equals(value))
						{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);
						// count was read before RemoveAt, so 1 means the list is now empty; the
						// connection point is released and both fields are cleared so that a later
						// add runs Init again.
						if(1 == count)
							{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
							}
						break;
						}
					}
				}
			}

		public void add_IsValid(__Base_IsValidEventHandler value)
			{
			lock(this)
				{
				if(null == m_ConnectionPoint)
					{
					Init();
					}
				__Base_SinkHelper eventSink = new __Base_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(eventSink, out cookie);
				eventSink.m_dwCookie = cookie;
				eventSink.m_IsValidDelegate = value;
				m_aEventSinkHelpers.Add(eventSink);
				}
			}

		public void remove_IsValid(__Base_IsValidEventHandler value)
			{
			lock(this)
				{
				int count = m_aEventSinkHelpers.Count;
				for(int i = 0; i < count; i++)
					{
					__Base_SinkHelper eventSink = (__Base_SinkHelper)m_aEventSinkHelpers[i];
					// Sinks created for the Value event leave this delegate null, so the null
					// check skips them.
					if(null != eventSink.m_IsValidDelegate && eventSink.m_IsValidDelegate.Equals(value))
						{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);
						if(1 == count)
							{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
							}
						break;
						}
					}
				}
			}

		public __Base_EventProvider(object container)
			{
			// Explicit cast, so an object that does not implement the container interface throws
			// here.
			m_ConnectionPointContainer = (UCOMIConnectionPointContainer)container;
			}

		#region IDisposable Members
		public void Dispose()
			{
			GC.SuppressFinalize(this);
			}
		#endregion
		}

	#endregion
	#pragma warning restore 1591
}
