/*
 * Bridges .NET handlers for two events, value and IsValid, onto a COM connection point. Adding
 * either handler looks up the connection point through the container given to the constructor, if
 * that has not been done yet, then advises a new sink helper that carries the delegate and its
 * cookie. Removing a handler finds the first helper holding an equal delegate, unadvises its
 * cookie and drops it. When that was the last helper, the connection point is released and the
 * list cleared, so the next add starts over. All add and remove calls lock on the provider
 * instance, so they run one at a time across both events.
 */
namespace GalmeNex
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Threading;

    internal sealed class IsessionEvents_EventProvider : IsessionEvents_Event, IDisposable
    {
        // Fields
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per subscribed delegate, for either event. It is null until the
        /// first add and set back to null after the last helper is removed.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private UCOMIConnectionPoint m_ConnectionPoint;

        // Methods
        public IsessionEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer) container;
        }

        public void add_value(IsessionEvents_valueEventHandler value)
        {
            Monitor.Enter(this);
            IsessionEvents_SinkHelper helper;
            try
            {
                // Init creates the connection point and the helper list together, so a null
                // connection point means neither exists yet.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                helper = new IsessionEvents_SinkHelper();
                int pdwCookie = 0;
                // Advise registers the helper as a sink and returns the cookie that Unadvise later
                // needs to detach exactly this helper.
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_valueDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void add_IsValid(IsessionEvents_IsValidEventHandler IsValid)
        {
            Monitor.Enter(this);
            IsessionEvents_SinkHelper helper;
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                helper = new IsessionEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_IsValidDelegate = IsValid;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        private void Init()
        {
            UCOMIConnectionPoint ppCP = null;
            // Identifies the outgoing event interface to request from the container.
            Guid riid = new Guid(new byte[] { 0xee, 0x2f, 0xcd, 0x38, 0x98, 0xcd, 0x1f, 0x4d, 0xae, 0x7b, 0x4f, 0xd7, 0xf8, 0x74, 0x1d, 0xdd });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out ppCP);
            this.m_ConnectionPoint = (UCOMIConnectionPoint) ppCP;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void remove_value(IsessionEvents_valueEventHandler value)
        {
            Monitor.Enter(this);
            try
            {
                int count = this.m_aEventSinkHelpers.Count;
                int index = 0;
                if (0 >= count)
                {
                    return;
                }
                do
                {
                    IsessionEvents_SinkHelper helper = (IsessionEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                    // Helpers registered for the other event hold a null delegate here and are
                    // skipped. Only the first match is removed, so a delegate added twice needs
                    // two removals.
                    if (!(((Delegate) helper.m_valueDelegate != null) && ((Delegate) helper.m_valueDelegate).Equals(value)))
                    {
                        continue;
                    }
                    this.m_aEventSinkHelpers.RemoveAt(index);
                    this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    // count was read before RemoveAt, so a value of 1 means the list is now empty.
                    // For example, with one value helper and one IsValid helper, count is 2 and
                    // the connection point stays.
                    if (count <= 1)
                    {
                        // Releasing the connection point and nulling both fields returns the
                        // provider to its initial state, so a later add runs Init again.
                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                    }
                    return;
                }
                while (++index < count);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_IsValid(IsessionEvents_IsValidEventHandler IsValid)
        {
            Monitor.Enter(this);
            try
            {
                int count = this.m_aEventSinkHelpers.Count;
                int index = 0;
                if (0 >= count)
                {
                    return;
                }
                do
                {
                    IsessionEvents_SinkHelper helper = (IsessionEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                    // Uses the same matching and teardown as remove_value, comparing the IsValid
                    // delegate instead.
                    if (!(((Delegate) helper.m_IsValidDelegate != null) && ((Delegate) helper.m_IsValidDelegate).Equals(IsValid)))
                    {
                        continue;
                    }
                    this.m_aEventSinkHelpers.RemoveAt(index);
                    this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    if (count <= 1)
                    {
                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                    }
                    return;
                }
                while (++index < count);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
    }
}
