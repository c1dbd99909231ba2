<%@ WebHandler Language="C#" Class="PaletteCss" %>
using System.Reflection;

// Serves the portal's style sheet recoloured: palette.ashx?src=GoldenPortal.css&color1=003366&color2=FFFFFF
public class PaletteCss : AlvoVex.Web.PaletteChangingHttpHandlerBase
{
	protected override Assembly GetApplicationAssembly()
	{
		return typeof(AlvoVex.GoldenPortal.Portal).Assembly;
	}

	protected override string GetApplicationTextResourcePath()
	{
		return "AlvoVex.GoldenPortal.resources.";
	}
}
