/*
 * Defines a show-with-parameter and hide contract, plus a two-argument confirmation event
 * delegate.
 */
using System.Web.UI;

namespace AlvoVex.Apps.Web.GoldenAccessManager
{
	public delegate void ConfirmationEventHandle(object sender, object eventArg);

	public interface IPropertiesControl
	{
		void Show(object objParameter);

		void Hide();
	}
}
