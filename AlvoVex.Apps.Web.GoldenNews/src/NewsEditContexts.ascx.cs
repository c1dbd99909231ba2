using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI;

using AlvoVex.GoldenPortal.Web.UI;
using AlvoVex.GoldenNews;

namespace AlvoVex.Apps.Web.GoldenNews
{
	/// <summary>
	///		Descrição resumida de NewsEditContexts.
	/// </summary>
	public class NewsEditContexts : ApplicationUserControl
	{
		//SubControls
		protected CheckBoxList cblContexts;

		#region Events Handling
		private void Page_Load(object sender, System.EventArgs e)
		{
		
		}



		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: Esta chamada é exigida pelo Designer do ASP.NET.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Método necessário para suporte ao Designer - não modifique 
		///		o conteúdo deste método com o editor de código.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		#region Methods

		/// <summary>
		/// Reverte as alterações efetuadas pelo usuário, e retorna as variáveis ao valor default.
		/// </summary>
		public void Reset()
		{
			// This leaves an empty list. PopulateContextCBList must run again before contexts can
			// be shown or read.
			cblContexts.Items.Clear();
		}
	
		/// <summary>
		/// Popula o CheckBoxList relativo ao Control de apresentação de Contextos.
		/// </summary>
		/// <param name="objContexts">Objeto que implemente IEnumerable e contenha os Contextos a serem carregados.</param>
		public void PopulateContextCBList(System.Collections.IEnumerable objContexts)
		{
			cblContexts.Items.Clear();
			// Each bound object must expose Description and Id members.
			cblContexts.DataTextField = "Description";
			cblContexts.DataValueField = "Id";
			cblContexts.DataSource = objContexts;
			cblContexts.DataBind();

		}

		/// <summary>
		/// Refresca os contextos na CheckBoxList relativa ao Control.
		/// </summary>
		/// <param name="objNews">Objeto News com os Contextos a serem exibidos.</param>
		public void RefreshContextsCBList(AlvoVex.GoldenNews.News objNews)
		{
			// Unchecking everything first drops selections left over from an earlier news.
			foreach (ListItem chkContext in cblContexts.Items)
			{
				chkContext.Selected = false;
			}

			foreach (long lContextId in objNews.Contexts)
			{
				// Ids are matched as strings against the Id values bound in PopulateContextCBList.
				// An id with no matching item is skipped silently.
				ListItem node = cblContexts.Items.FindByValue(lContextId.ToString());
				if (node != null)
					node.Selected = true;
			}

		}

		/// <summary>
		/// Atualiza os Contextos de uma determinada Notícia.
		/// </summary>
		/// <param name="objNews">Notícia a ter seus Contextos atualizados. A Notícia passada é alterada e retorna a seu cliente.</param>
		public void UpdateNewsContexts(AlvoVex.GoldenNews.News objNews)
		{
			// Clearing first means the news ends up with only the checked contexts. With none
			// checked, its list is left empty.
			objNews.Contexts.Clear();
			long lContextId; 
			foreach(ListItem li in cblContexts.Items)
			{
				if(li.Selected)
				{
					// Values come from the bound Id field. long.Parse throws if an item value is
					// not a whole number in range.
					lContextId = long.Parse(li.Value);
					objNews.Contexts.Add(lContextId);
				}

			}
		}			

		
		#endregion

	
		#endregion



	}
}
