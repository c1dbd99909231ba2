/*
 * Subtype of BackEventArgs that adds nothing to its named argument.
 */
namespace AlvoVex.Apps.Web.GoldenNews
{
	public class FinishEventArgs : BackEventArgs {
		public FinishEventArgs() {}
	}
}
