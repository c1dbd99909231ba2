using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AlvoVex.GoldenControls.Web.UI { 
	/// <summary>
	/// Classe base do controle MenuControl
	/// </summary>
	[ToolboxData("<{0}:MenuControl runat=server></{0}:MenuControl>")]
	public class MenuControl : WebControl {
		private string sSiteStructId;
		private MenuControlStyle iMenuControlStyle;
		private int iLevel;
		private string sClass;
		private string sSelectedClass;
		private string sAlign;
		private int iFirstItem;
		private int iLastItem;
		private string sSeparator;

		public MenuControl () {
			sSiteStructId = "";
			iMenuControlStyle = MenuControlStyle.Horizontal;
			iLevel = 1;
			sClass = "";
			sSelectedClass = "";
			sAlign = "";
			iFirstItem = 1;
			iLastItem = -1;
			sSeparator = "";
		}

		/// <summary>
		/// Id do objeto sitestruct que este menucontrol esta ligado
		/// </summary>
		public string SiteStructId {
			get { return sSiteStructId; }
			set { sSiteStructId = value; }
		}

		/// <summary>
		/// Estilo do menu: Horizontal, Vertical ou Flat
		/// </summary>
		public MenuControlStyle MenuControlStyle {
			get { return iMenuControlStyle; }
			set { iMenuControlStyle = value; }
		}

		/// <summary>
		/// NÌvel no arquivo XML que abriga o menu em questao.
		/// </summary>
		public int Level {
			get { return iLevel; }
			set { iLevel = value; }
		}

		/// <summary>
		/// Define o estilo dos links do menu
		/// </summary>
		public string Class {
			get { return sClass; }
			set { sClass = value; }
		}

		/// <summary>
		/// Define o estilo do link do item de menu selecionado
		/// </summary>
		public string SelectedClass {
			get { return sSelectedClass; }
			set { sSelectedClass = value; }
		}

		/// <summary>
		/// Alinhamento dos items de menu em cada linha da tabela
		/// </summary>
		public string Align {
			get { return sAlign; }
			set { sAlign = value; }
		}

		/// <summary>
		/// Separador dos itens de menu
		/// </summary>
		public string Separator {
			get { return sSeparator; }
			set { sSeparator = value; }
		}

		/// <summary>
		/// Menu items whose position is less than this property won't be drawn
		/// </summary>
		public int FirstItem {
			get { return iFirstItem; }
			set { iFirstItem = value; }
		}

		/// <summary>
		/// Menu items whose position is greater than this property won't be drawn
		/// </summary>
		public int LastItem {
			get { return iLastItem; }
			set { iLastItem = value; }
		}

		private string TD(bool selected) {
			// Class and align values are written unquoted, so a value containing a space would
			// split the attribute.
			string s = "<td class=";
			if ( selected )
				s += sSelectedClass;
			else
				s += sClass;

			if ( sAlign != "" )
				s += " align=" + sAlign;

			s += ">";

			return s;
		}

		/// <summary>
		/// Disegna o menucontrol do estilo horizontal
		/// </summary>
		private string DrawHorizontal( Menu objMenu) {
			StringBuilder html;
			int objectsEnumerated=0;
			html = new StringBuilder();
			html.Append( "<table cellpadding=0 cellspacing=0 border=0><tr>" );

			foreach ( MenuItem menuTitle in objMenu ) {
				objectsEnumerated++;
				if(objectsEnumerated>=iFirstItem) {
					// Items are counted from 1. With LastItem at -1 there is no upper limit,
					// because the count never exceeds Count. Example: FirstItem 2 and LastItem 3
					// on five items draws items 2 and 3.
					if ((iLastItem == -1 && objectsEnumerated <= objMenu.Count) || objectsEnumerated <= iLastItem ) {
						// The selected item is drawn as plain text rather than a link, because it
						// is the current page.
						if ( objMenu.SelectedItem == menuTitle ) {
							html.Append(TD(true) + menuTitle.Title + "</td>");
						}//if
						else {
							html.Append( TD(false) + "<a class=" + sClass + " href=" + menuTitle.Page + ">" + menuTitle.Title + "</a></td>" );
						}//else
						if ( sSeparator != "" ) {
							// A separator goes only between drawn items, never after the last one.
							// Example: with three items and no limit, separators follow items 1
							// and 2.
							if ( (iLastItem == -1 && objectsEnumerated < objMenu.Count) || objectsEnumerated < iLastItem ) {
								html.Append( "<TD>" + sSeparator + "</TD>" );
							}
						}
					}
				}
			}//foreach

			html.Append("</tr></table>");

			return html.ToString();
		}//DrawHorizontal

		/// <summary>
		/// Desenha o menucontrol do estilo vertical
		/// </summary>
		private string DrawVertical( Menu objMenu) {
			StringBuilder html;
			int objectsEnumerated=0;
			html = new StringBuilder();
			html.Append( "<table cellpadding=0 cellspacing=0 border=0>" );

			foreach ( MenuItem menuTitle in objMenu ) {
				objectsEnumerated++;
				if(objectsEnumerated>=iFirstItem) {
					if ((iLastItem == -1 && objectsEnumerated <= objMenu.Count) || objectsEnumerated <= iLastItem ) {
						html.Append( "<tr>" );

						if (objMenu.SelectedItem == menuTitle)
							html.Append( TD(true) + menuTitle.Title + "</td>");
						else
							html.Append( TD(false) + "<a class=" + sClass + " href=" + menuTitle.Page + ">" + menuTitle.Title + "</a></td>" );

						html.Append( "</tr>" );
						if ( sSeparator != "" ) {
							if ( (iLastItem == -1 && objectsEnumerated < objMenu.Count) || objectsEnumerated < iLastItem ) { 
								html.Append( "<TR><TD>" + sSeparator + "</TD></TR>" );
							}
						}
					}
				}
			}//foreach
			html.Append( "</table>" );
			return html.ToString();
		}//DrawVertical

		/// <summary>
		/// Desenha o menucontrol do estilo flat (apenas com links separados por pontos)
		/// </summary>
		private string DrawFlat(Menu objMenu) {
			string html = "";
			int objectsEnumerated=0;

			foreach ( MenuItem menuTitle in objMenu) {
				objectsEnumerated++;
				if(objectsEnumerated>=iFirstItem) {
					if ((iLastItem == -1 && objectsEnumerated <= objMenu.Count) || objectsEnumerated <= iLastItem ) {
						if ( objMenu.SelectedItem == menuTitle )
							html += "<font class=" + sSelectedClass + ">" + menuTitle.Title + "</font>";
						else
							html += "<a class=" + sClass + " href=" + menuTitle.Page + ">" + menuTitle.Title + "</a>";

						// In flat style, an empty Separator falls back to a spaced pipe in the
						// link class, unlike the table styles, which then draw no separator.
						if ( (iLastItem == -1 && objectsEnumerated < objMenu.Count) || objectsEnumerated < iLastItem ) {
							if ( sSeparator == "" ) 
								html += "<font class=" + sClass + ">&nbsp;&nbsp;|&nbsp;&nbsp;</font>";
							else
								html += sSeparator;
						}
					}
				}
			}//foreach

			return html;
		}//DrawFlat

		/// <summary>
		/// Desenha o menucontrol
		/// </summary>
		/// <param name="output">Output do Asp.Net</param>
		protected override void  Render(HtmlTextWriter output) {
			SiteStruct objSiteStruct = (SiteStruct) this.FindControl(sSiteStructId);

			// Level is counted from 1. Zero or a negative value, or an id that finds no
			// SiteStruct, renders nothing.
			if ( objSiteStruct != null  &&  iLevel > 0) {
				Menu objMenu = objSiteStruct.Menu(iLevel);

				if( objMenu != null) {
					// A style value outside the three handled cases writes nothing.
					switch (iMenuControlStyle) {
						case MenuControlStyle.Horizontal:
							output.Write(DrawHorizontal(objMenu));
							break;
						case MenuControlStyle.Vertical:
							output.Write(DrawVertical(objMenu));
							break;
						case MenuControlStyle.Flat:
							output.Write(DrawFlat(objMenu));
							break;
					}//switch
				}//if
			}//if
		}//Render
	}//MenuControl
}//namespace AlvoVex.GoldenControls.Web.UI
