using System;

namespace AlvoVex.Common.Web.UI
{
    /// <summary>
    /// Carries no data; only signals that a finish event happened.
    /// </summary>
    public class FinishEventArgs : EventArgs
    {
        public FinishEventArgs()
        {
        }
    }
}
