using System;
using System.Data;
using System.Data.OleDb;
using System.Web.UI.WebControls;
using AlvoVex.GoldenControls.Web.UI;

namespace AlvoVex.GoldenControls.Web.UI { 
	/// <summary>
	/// Abstract class implementing the paginator
	/// </summary>
	public abstract class Paging : System.Web.UI.Page {
		protected Label lblMessageTop;					// Defined at paging.aspx
		protected Pager PagerTop;						// Defined at paging.aspx
		protected DataGrid dgPopularData;				// Defined at paging.aspx
		protected Label lblMessage;						// Defined at paging.aspx
		protected Pager Pager;							// Defined at paging.aspx

		protected int iPage;							// Current paginator page index


		public abstract DataSet GetDataSet();

		/// <summary>
		/// Page_Load event handler, generated at design time.
		/// </summary>
		public void Page_Load(object sender, System.EventArgs e) {
			BindData(GetDataSet());
		}//Page_Load

		/// <summary>
		/// DataBind common method
		/// </summary>
		/// <param name="ds">Should be defined at the Page_Load event handler</param>
		private void BindData(DataSet ds) {
			// ANT: Pega o número da página corrente
			string sPage = Request.Params["page"];
			// The request parameter is Pager's zero-based index; iPage is one-based. A non-numeric
			// value throws FormatException.
			iPage = (sPage == ""  ||  sPage == null) ? 1 : Int32.Parse(sPage) + 1;

			// ANT: Atualiza a página corrente a ser exibida no datagrid
			dgPopularData.CurrentPageIndex = iPage - 1;

			// ANT: Faz o DataBind de dgPopularData
			dgPopularData.DataSource = ds;
			// The grid's PageCount is only valid after DataBind, so the labels and pagers are set
			// after this call.
			dgPopularData.DataBind();

			// ANT: Atualiza os labels referentes ao número de paginas e a página corrente a ser exibida
			lblMessageTop.Text = lblMessage.Text = "Página " + (dgPopularData.CurrentPageIndex + 1) + " de " + dgPopularData.PageCount;

			this.Pager.Pages = PagerTop.Pages = dgPopularData.PageCount;
			// The pagers count pages from zero, as the grid does.
			this.Pager.PageNumber = PagerTop.PageNumber = dgPopularData.CurrentPageIndex;
		}//BindData
	}//Paging
}//Namespace AlvoVex.GoldenControls.Web.UI
