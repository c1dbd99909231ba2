/*
 * Event data holding one named argument, a name string plus an untyped value, both settable after
 * construction.
 */
namespace AlvoVex.Apps.Web.GoldenNews
{
	using System;

	public class BackEventArgs : EventArgs {

		private string sArgumentName;
		private object objArgument;

		public string ArgumentName {
			get {
				return sArgumentName;
			}
			set {
				sArgumentName = value;
			}
		}

		public object Argument {
			get {
				return objArgument;
			}
			set {
				objArgument = value;
			}
		}

		public BackEventArgs() {}
	}
}
