using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Web.UI;

using AlvoVex.GoldenPortal.Web.UI.Exceptions;

namespace AlvoVex.GoldenPortal.Web.UI
{
	/// <summary>
	///   <para>
	///		    Exibição em tela do menu de opções.
	///		</para>
	///	  <para>
	///		    Este Menu Control deve encapsular os aplicativos exibidos na tela, e o somente
	///		renderizar automaticamente todos os aplicativos que o Portal contém.
	///	  </para>
	///	</summary>
	/// 
	/// <example>
	///		É extremamente simples criar o controle. Basta arrastar e soltar o Controle na Página
	///	que se quer que ele seja exibido, e configurar suas propriedades. Após isso, basta setar
	///	a propriedade 'Portal' nele para rodar o logon corretamente (ou o usuário desconectado).
	///	<code>
	///		<b>[ Página ]</b>
	///		<logincontrol id="logonMenu"  border="0" runat="server"></logincontrol>
	///
	///		<b>[ Initialization Source ]</b>
	///		// Create a new portal
    ///		Portal portal = new Portal();
    ///
    ///		// Anexa ao menu control que ele deve retratar esse novo Portal criado.
    ///		meu_Menu.Portal = portal;
	///	</code>
	/// </example>
	[ToolboxData("<{0}:MenuControl runat=server></{0}:MenuControl>")]
	public class MenuControl : Repeater
	{
		#region Constants

		private const string OPTION_INDEX_KEY		= "index";
		private const int NON_SELECTED_INDEX		= -1;
		private const int MIN_IMAGE_WIDTH			= 16;

		public const string URL_ATTRIBUTE_KEY		= "url";
		public const string APPLICATION_ATTRIBUTE_KEY = "application";

		private const int FIRST_ELEMENT_INDEX		= 0;
		private const string SELECTED_INDEX_KEY		= "selected_index";

		private const string MENU_LINKBUTTON_PREFIX	= "lbtMenu_";
		private const string MENU_IMAGEBUTTON_PREFIX = "ibtMenu_";

		#endregion Constants

		#region Attributes
	
		protected Table		tblMenuTable;
		private string		sMessageCssClass = "";

		#endregion Attributes

		#region Properties

		/// <summary>
		///		Obtém ou define a instância do Portal do GoldenPortal SDK que irá acompanhar este controle
		///	no portal. Esse objeto é responsável por providenciar as informações do Usuário atual 
		///	(Logado ou não).
		/// </summary>
		/// <example>
		///	Como este controle é normalmente arrastado para a Janela do Portal, a declaração sempre
		/// será assim:
		///	<code>
		///		<b>[ Código do Browser HTML (.aspx) ]</b>
		///		<logincontrol id="logonMenu"  border="0" runat="server">
		///		
		///		<b>[ Atribução no Page_Load().. ]</b>
		///		Portal objPortal = base.Portal;
		///		logonMenu.Portal = objPortal;
		///	</code>
		///	</example>
		[ Category("Behavior"),
		DefaultValue("-1"),
		Bindable(true)]
		private Portal objPortal = null;
		[Category("Behavior"), DefaultValue(""), Bindable(true)]
		public Portal Portal
		{
			get { return objPortal;}
			set { objPortal = value;}
		}
		/// <summary>
		///		Obtém ou define a cor do texto quando acaso ocorrerem erros no Portal   
		///	</summary>
		[Category("Appearance"), DefaultValue(""), Bindable(true)]
		public string MessageCssClass
		{
			get	{ return sMessageCssClass;}
			set	{ sMessageCssClass = value;}
		}
		#endregion Properties

		#region Overriden Methods

		/// <summary>
		///		Método de criação dos controles filhos, nesse caso, realiza o Bind no Repeater
		///	antes da renderização, trazendo os elementos de Menu (Applications) para a tela. 
		/// </summary>
		protected override void CreateChildControls()
		{
			// Portal must be set before children are created, or this line throws
			// NullReferenceException. With no user signed in the repeater stays unbound and
			// renders no items.
			if(Portal.User == null) return;
			
			// Each application of the signed-in user becomes one repeater item. The item template
			// decides what is shown and which CommandArgument each item carries.
			this.DataSource = Portal.User.Applications;
			this.DataBind();
		}

		/// <summary>
		/// Handler of OnItemCommand of the Repeater. Gets argument of the command
		/// and opens the corresponding application.
		/// </summary>
		protected override void OnItemCommand(RepeaterCommandEventArgs e)
		{
			// CommandArgument must be a string holding the application name, or the cast throws
			// InvalidCastException.
			OpenApplication((string)e.CommandArgument);
		}


		/// <summary>
		/// Tells Portal to open an application by name and re-creates the control
		/// to re-render it correctly.
		/// </summary>
		/// <param name="sAppName">Name of the application which will be opened.</param>
		private void OpenApplication(string sAppName)
		{
			// Opening goes through the Portal first, so the rebind below sees the state the Portal
			// has after opening the application.
			Portal.OpenApplication(sAppName);
            
			// Re-crate child controls to bind related data
			CreateChildControls();
		}


		/// <summary>
		///		Renderiza o controle.
		///	   </summary>
		protected override void Render(HtmlTextWriter output)
		{
			base.Render(output);
		}
		#endregion Methods
	}
}
