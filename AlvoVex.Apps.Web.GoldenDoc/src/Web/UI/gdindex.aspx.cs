using System;
using A = AlvoVex.GoldenPortal;
using G = Golden;
using Golden;
using System.Web;
using System.Text;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Runtime.InteropServices;

namespace AlvoVex.Apps.Web.GoldenDoc.Web.UI {
	public class gdindex : System.Web.UI.Page {

		private void Page_Load(object sender, System.EventArgs e) {
			// Both encodings are set before the request is handed to the portal, so form values
			// decode with the same charset used for output.
			Response.ContentEncoding = System.Text.Encoding.GetEncoding("iso-8859-1");
			Request.ContentEncoding = System.Text.Encoding.GetEncoding("iso-8859-1");

			// Obtêm o gerenciador presente na Session.
			A.Connected.ConnectedApplicationManager m_objPortal = (A.Connected.ConnectedApplicationManager) Session["PORTAL"];

			// This is checked before the try, so no COM objects exist yet and the finally block is
			// not reached.
			if( m_objPortal == null) {

				Response.ClearContent();
				Response.Write(ExceptionMessage("A sessão expirou"));
				Response.End();
				return;
			}

			// Converte a request ASP em uma request Golden.
			G.Request objGoldenRequest = (G.Request) m_objPortal.GetGoldenRequest(Request);

			// Cria uma response Golden para receber a eventual resposta da aplicação Golden.
			G.Response objGoldenResponse = new G.ResponseClass();

			// Obtêm o nome da aplicação Golden a ser anexada ao Portal.
			string strAppName = objGoldenRequest["appname"];

			try {

				// Registra todas as aplicações e suas referências no portal.
				// Toda aplicação Web desenvolvida deverá obrigatoriamente chamar este método e passar a sua assembly por parâmetro, caso
				// contrário nenhuma aplicação poderá ser criada.
				Util.Initialize(m_objPortal, strAppName);

				// Obtêm a aplicação que será executada.
				Application objApp = (Application) m_objPortal.GetApplication(Util.AppName(strAppName));

				// Executa a aplicação.
				objApp.Run(objGoldenRequest, objGoldenResponse, Request.Path);

				// Caso seja detectado que o conteúdo é binário, então ele será
				// despejado naquele momento.
				byte[] objBinaryBuffer = (byte[]) objGoldenResponse.BinaryBuffer;
				// A null or empty redirect both count as no redirect.
				if ((objBinaryBuffer != null) || ((objGoldenResponse.RedirectUrl != "") && (objGoldenResponse.RedirectUrl != null))) {

					m_objPortal.FlushGoldenResponse(objGoldenResponse, Response);
					Response.End();
				}
				else {
					// Caso não seja binário então deve ser tratado.

					// Caso se trate de uma seleção, não imprime o layout, apenas o
					// botão de resposta.
					if (objGoldenRequest["op"] == "drawselect") {

						Response.ClearContent();
						Response.Write(objGoldenResponse.Buffer);
						Response.End();
					}
					else {
						// Obtêm o layout identificado.
            G.Layout objGoldenLayout = (G.Layout) objApp.m_objCOMApp.GetLayout(ref objGoldenRequest);

						// Monta a página de saída e entrega para o cliente Web.
						Response.ClearContent();
						Response.Write("<HTML>");
						string strJS = objApp.m_objCOMApp.ClientJavaScript;
						// Links in the application's script that target "index.asp?" are pointed
						// back at this page.
						strJS = strJS.Replace("index.asp?",EncodeUrlPath(Request.Path) + "?");
            Response.Write(strJS);
						Response.Write("<BODY SCROLL=YES BGCOLOR=\"" + objGoldenLayout.Body_Bc + "\" bottomMargin=0 leftMargin=0 topMargin=0 rightMargin=0>");
						Response.Write("<TABLE CELLPADDING=0 CELLSPACING=0 BGCOLOR=\"" + objGoldenLayout.Body_Bc + "\" WIDTH=\"100%\"><TR><TD>");
            Response.Write(objGoldenResponse.Buffer);
						Response.Write("</TD></TR></TABLE>");
						Response.Write("</BODY></HTML>");
						Response.End();

            Marshal.ReleaseComObject(objGoldenLayout);
					}
				}
			}
			catch (Exception ex) {

				// Caso a exceção seja do tipo ThreadAbortException, então apenas o capturará e não
				// realizará nenhuma operação. Isto porque o ThreadAbortException é originado pelo
				// .Net quando este está realizando um Response.End.
				if (ex is System.Threading.ThreadAbortException) return;

				Response.ClearContent();
				Response.Write( ExceptionMessage("Exceção do GoldenDoc: " + ex.Message));
				Response.End();
			}
			finally {

        // This runs even after the abort raised by Response.End, so these objects are released on
        // every path inside the try.
        Marshal.ReleaseComObject(objGoldenRequest);
        Marshal.ReleaseComObject(objGoldenResponse);
			}
		}

		private static string EncodeUrlPath(string path){
			// Each segment is escaped on its own so the slashes stay as separators, e.g. "/my
			// app/gdindex.aspx" becomes "/my%20app/gdindex.aspx"; the empty first segment stays
			// empty.
			string[] segments = path.Split('/');
			for (int i = 0; i < segments.Length; i++) {
				// An apostrophe is encoded explicitly so it never reaches the emitted script as a
				// literal quote.
				segments[i] = Uri.EscapeDataString(segments[i]).Replace("'", "%27");
			}
			return string.Join("/", segments);
		}

		private string ExceptionMessage(string message){

			StringBuilder sbHTML  = new StringBuilder();

			sbHTML.Append("<html>");
			sbHTML.Append("<body>");
			sbHTML.Append("<script language=\"Javascript\">");

			// Avoids a double slash: "/" gives "/Index.aspx", while "/app" gives
			// "/app/Index.aspx".
			string app_path_temp = Request.ApplicationPath.EndsWith("/")?"":"/";

			// The parent window navigates, so the whole enclosing page goes to the start page, not
			// just this frame.
			sbHTML.Append(" window.parent.location = '");
			sbHTML.Append(Request.ApplicationPath);
			sbHTML.Append(app_path_temp);
			sbHTML.Append("Index.aspx?exception_message=");
			sbHTML.Append(Server.UrlEncode(message));
			sbHTML.Append("';");
			
			sbHTML.Append("</script>");
			sbHTML.Append("</body>");
			sbHTML.Append("</html>");
			
			return sbHTML.ToString();
		}

		override protected void OnInit(EventArgs e)	{
			// The Load handler must be attached before base.OnInit runs.
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent() {
			this.Load += new System.EventHandler(this.Page_Load);
		}
	}
}
