using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AlvoVex.Web.UI;
using Xunit;

namespace AlvoVex.Tests
{
    public class WebUITests
    {
        [Fact]
        public void PopupCalendarWritesItsDateAndLinksItsScripts()
        {
            string html = WebPage.Run(form => form.Controls.Add(new PopupCalendar { ID = "when", Date = new DateTime(2024, 5, 12) }));
            Assert.Contains("value=\"12/05/2024\"", html);
            Assert.Contains("popUpCalendar(this,when_MaskTextBox, &#39;dd/mm/yyyy&#39;)", html);
            Assert.Contains("src=\"/aspnet_client/alvovex/popupcalendar/popcalendar.js\"", html);
            Assert.Contains("href=\"/aspnet_client/alvovex/popupcalendar/popcalendar.css\"", html);
            Assert.Contains("id='calendar'", html);
        }
    }
}
