using System.Web.UI;
using System.Web.UI.WebControls;
using System.Security.Cryptography;

namespace AlvoVex.GoldenControls.Web.UI
{
    /// <summary>
    /// Defines if the menu will be rendered vertically, horizontally on flat
    /// </summary>
    public enum MenuControlStyle
    {
        /// <summary>
        /// The numeric values are explicit; stored or persisted numbers depend on them staying
        /// fixed.
        /// </summary>
        Vertical = 0,
        Horizontal = 1,
        Flat = 2
    }
}
