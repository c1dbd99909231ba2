// Client side of AlvoVex.Web.UI.PopupCalendar: the pop-up month that the calendar button opens.
// The control writes the pop-up markup once per page (div "calendar" with the spans "caption",
// "content" and "lblToday"); a click inside it sets bShow, so only clicks outside close it.
var bShow = false;

// Opens the month of the date in target (today when empty or unreadable) under the button ctl;
// picking a day writes it into target in format, for example "dd/mm/yyyy".
function popUpCalendar(ctl, target, format)
{
	var months = ["Janeiro", "Fevereiro", "Março", "Abril", "Maio", "Junho", "Julho", "Agosto", "Setembro", "Outubro", "Novembro", "Dezembro"];
	var calendar = document.getElementById("calendar");
	var today = new Date();
	var parts = format.toLowerCase().split(/[^dmy]+/);
	var values = target.value.split(/[^0-9]+/);
	var read = {};
	for (var p = 0; p < parts.length; p++)
		read[parts[p].charAt(0)] = parseInt(values[p], 10);
	var shown = (read.d > 0 && read.m > 0 && read.y > 0) ? new Date(read.y, read.m - 1, read.d) : today;

	function pad(n) { return (n < 10 ? "0" : "") + n; }
	function write(date)
	{
		return format.toLowerCase().replace("dd", pad(date.getDate())).replace("mm", pad(date.getMonth() + 1)).replace("yyyy", date.getFullYear());
	}
	function draw(year, month)
	{
		document.getElementById("caption").innerHTML = "<a href='#' data-step='-1'>&lt;</a> " + months[month] + " " + year + " <a href='#' data-step='1'>&gt;</a>";
		var html = "<table width='100%'><tr><td>D</td><td>S</td><td>T</td><td>Q</td><td>Q</td><td>S</td><td>S</td></tr><tr>";
		var first = new Date(year, month, 1).getDay();
		var days = new Date(year, month + 1, 0).getDate();
		for (var i = 0; i < first; i++)
			html += "<td></td>";
		for (var d = 1; d <= days; d++)
		{
			html += "<td><a href='#' data-day='" + d + "'>" + d + "</a></td>";
			if ((first + d) % 7 == 0)
				html += "</tr><tr>";
		}
		document.getElementById("content").innerHTML = html + "</tr></table>";
		document.getElementById("lblToday").innerHTML = "Hoje: <a href='#' data-today='1'>" + write(today) + "</a>";
		calendar.onclick = function (e)
		{
			bShow = true;
			var a = e.target.closest("a");
			if (a == null || a.getAttribute("href") != "#")
				return;
			e.preventDefault();
			if (a.getAttribute("data-step"))
			{
				var next = new Date(year, month + parseInt(a.getAttribute("data-step"), 10), 1);
				draw(next.getFullYear(), next.getMonth());
			}
			else
			{
				target.value = write(a.getAttribute("data-today") ? today : new Date(year, month, parseInt(a.getAttribute("data-day"), 10)));
				hideCalendar();
			}
		};
	}

	draw(shown.getFullYear(), shown.getMonth());
	var box = ctl.getBoundingClientRect();
	calendar.style.left = (box.left + window.scrollX) + "px";
	calendar.style.top = (box.bottom + window.scrollY) + "px";
	calendar.style.visibility = "visible";
	bShow = true;
	document.onclick = function ()
	{
		if (!bShow)
			hideCalendar();
		bShow = false;
	};
	return false;
}

// Closes the pop-up.
function hideCalendar()
{
	document.getElementById("calendar").style.visibility = "hidden";
}
