/*
 * Declares back and finish event delegate types, each taking a sender and typed arguments.
 */
using System.Web;
using System.Web.UI;

using System.Web.SessionState;
using AlvoVex.GoldenNews;

namespace AlvoVex.Apps.Web.GoldenNews
{
	public delegate void BackEventHandler(object sender, BackEventArgs e);
	public delegate void FinishEventHandler(object sender, FinishEventArgs e);
	

	
	
	
}
