/*
 * Designer that shows a styled box at design time with the designer's type name, the control ID
 * and the current year instead of the real output.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.Design;

namespace AlvoVex.Web.UI {
	public class UserControlLoaderDesigner : ControlDesigner	{
		public override string GetDesignTimeHtml() {
			return @"<div style=""font-family: verdana; color: #FFFF99; font-size: xx-small; border: outset 1px #000000; padding: 10 10 10 10; background-color: #5a7ab8""><b>" + this.GetType().Name + @": """ + this.ID + @"""</b><br>(c) " + DateTime.Today.Year + " - Nimbus Systems S.A.<br>http://www.nimbussystems.example</div>";
		}
	}

}
