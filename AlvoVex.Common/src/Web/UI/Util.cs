using System.Web.UI.WebControls;

namespace AlvoVex.Common.Web.UI
{
    /// <summary>
    /// Utility class
    /// </summary>
    public class Util
    {
        /// <summary>
        /// True only for data rows, so header, footer, pager and separator rows are skipped when
        /// handlers decorate grid items.
        /// </summary>
        public static bool CheckItemOrAlternatingItem(DataGridItemEventArgs dataGridEvt)
        {
            return
                dataGridEvt.Item.ItemType == ListItemType.Item ||
                dataGridEvt.Item.ItemType == ListItemType.AlternatingItem;
        }

        /// <summary>
        /// Adds a attribute to a WebControl defining an Javascript script asking for deletion confirmation.
        /// This attribute (onclick) must be inserted in the webcontrol associated with the delete operation.
        /// </summary>
        /// <param name="control">WebControl associated to DELETE operation</param>
        public static void AddConfirmDeleteClientScript(WebControl control)
        {
            // Returning the confirm result cancels the click, and so the postback, when the user
            // answers no. Any existing onclick attribute is overwritten.
            control.Attributes["onclick"] = "return confirm('Deseja realmente excluir item?')";
        }

    }

}
