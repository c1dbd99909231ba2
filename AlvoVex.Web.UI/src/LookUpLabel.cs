namespace AlvoVex.Web.UI
{
	using System;
	using System.Data;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.ComponentModel.Design.Serialization;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.Design;
	using System.Web.UI.Design.WebControls;
	using System.CodeDom;

	/// <summary>
	/// Summary description for LookupLabel.
	/// </summary>
	[ToolboxData("<{0}:LookUpLabel runat=server></{0}:LookUpLabel>")]
	[Designer(typeof(LookUpLabelDesigner))]
	[DesignerSerializer(typeof(LookUpLabelSerializer), typeof(CodeDomSerializer))]
	public class LookUpLabel : Label
	{
		#region "Constantes"
		private const string ERROR_MESSAGE_DEFAULT = "Look-up Error!";
		#endregion

		#region "Variáveis"
		private IDbConnection connection;
		private string extent;
		private string fieldName;
		private bool fieldTypeIsString;
		private string lookUpField;
		private string sValue;
		private string errorMessage;
		#endregion

		#region "Construtor"
		/// <summary>
		/// Construtor padrão do componente.
		/// </summary>
		public LookUpLabel() : base()
		{
			ErrorMessage = ERROR_MESSAGE_DEFAULT;
		}
		#endregion

		#region "Propriedades"
		/// <summary>
		/// Valor pesquisado na base de dados.
		/// </summary>
		public string Value
		{
			get {return sValue ; }
			set { sValue = value; }
		}
        
		/// <summary>
		/// Nome do campo que será utilizado para pesquisar o valor.
		/// </summary>
		public string FieldName
		{
			get {return fieldName ; }
			set { fieldName = value; }
		}

		/// <summary>
		/// Indica se o campo <see cref="FieldName"/> é <c>string</c>.
		/// </summary>
		[DefaultValue(false)]
		public bool FieldTypeIsString
		{
			get {return fieldTypeIsString ; }
			set { fieldTypeIsString = value; }
		}

		/// <summary>
		/// Conexão a base de dados.
		/// </summary>
		[PersistenceMode(PersistenceMode.Attribute)]
		[Bindable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IDbConnection Connection
		{
			get { return connection; }
			set { connection = value; }
		}

		/// <summary>
		/// Obtém ou define o campo da base de dados que será utilizado para preencher no <c>Text</c>.
		/// </summary>
		public string LookUpFieldName
		{
			get {return lookUpField ; }
			set { lookUpField = value; }
		}

		/// <summary>
		/// Tabela ou consulta (view) para pesquisar o valor.
		/// </summary>
		public string LookUpExtent
		{
			get {return extent ; }
			set { extent = value; }
		}

		/// <summary>
		/// Mensagem a ser exibida no caso do não retorno de dados na pesquisa.
		/// </summary>
		[DefaultValue(ERROR_MESSAGE_DEFAULT)]
		public string ErrorMessage
		{
			get { return this.errorMessage; }
			set { this.errorMessage = value; }
		}

		/// <summary>
		/// Texto a ser exibido no controle.
		/// </summary>
		[Browsable(false)]
		public override string Text
		{
			set
			{
				base.Text = value;
			}
			get
			{
				return base.Text;
			}
		}
		#endregion

		#region "Métodos"
		/// <summary>
		/// Forma de carregar os dados do label.
		/// </summary>
		public override void DataBind()
		{
			base.DataBind ();
		}
		/// <summary>
		/// Realiza a pesquisa e atualiza os dados na propriedade <c>Text</c> do controle.
		/// </summary>
		public void MakeLookUp()
		{
			// An empty or null Value clears the text without touching the database.
			if(Value == "" || Value == null)
			{
				Text = "";
				return;
			}
			string stringSelect = CreateSelectCommand();

			IDataReader dr = null;

			try
			{
				IDbCommand cmdSelect = CreateCommand(stringSelect, Connection); 

				IDataParameter param = cmdSelect.CreateParameter();
				// The parameter is named by connection type so it matches the placeholder
				// CreateSelectCommand put in the SQL.
				SetParameterName(param);

				param.Value = Value;
				cmdSelect.Parameters.Add(param);

				dr = cmdSelect.ExecuteReader();
				if(dr.Read())
				{
					Text = dr[LookUpFieldName].ToString();
				}
				else
				{
					// When no row matches, ErrorMessage is shown instead of a value.
					Text = ErrorMessage;
				}

			}
			catch(Exception e) 
			{ 
				// Any failure is shown as the exception message in the label instead of being
				// thrown to the page.
				Text = e.Message;
			} 
			finally 
			{
				// The reader is closed in finally so it does not stay open on the shared
				// connection after an exception.
				if((dr != null) && (dr.IsClosed == false ))
				{
					dr.Close();
				}
			}
		}
		#endregion	
		#region "Métodos privados"
		/// <summary>
		/// Define o nome do parâmetro no Data Reader.
		/// </summary>
		/// <param name="parameter">Data Parameter a ser criado.</param>
		private void SetParameterName(IDataParameter parameter)
		{
			string name = Connection.GetType().Name;
			if (name =="SqlConnection")
				parameter.ParameterName = "@paramValue";
			else
				parameter.ParameterName = "paramValue";
		}

		private string CreateSelectCommand()
		{
			// Placeholder syntax depends on the provider: "@paramValue" by default, "?paramValue",
			// "?" (positional) or ":paramValue" for the types checked below.
			string param = "@paramValue";
            
			string name = Connection.GetType().Name;
			if(name == "MySqlConnection")
			{
				param = "?paramValue";
			}
			else if(name == "OleDbConnection")
			{
				param = "?";
			}
			else if(name == "OracleConnection")
			{
				param = ":paramValue";
			}

			// Only the compared value goes in as a parameter; table and column names are
			// concatenated into the SQL text.
			return "select " + this.LookUpFieldName + " from " + this.LookUpExtent + " where " + this.FieldName + " = " + param;
		}

		private IDbCommand CreateCommand(string commandStr, IDbConnection connection)
		{
			IDbCommand command = connection.CreateCommand();
			command.CommandText = commandStr;
			return command;
		}
		#endregion

	}

	#region LookUpLabelDesigner Class
	//#################################################################################
	//#################################################################################

	/// <summary>
	/// <c>Designer</c> responsavel pela criação do visual do controle <see cref="LookUpLabel"/>.
	/// </summary>
	public class LookUpLabelDesigner : System.Web.UI.Design.WebControls.LabelDesigner
	{
		public override void OnComponentChanged(object sender, ComponentChangedEventArgs ce)
		{
			if(ce.Member != null)
			{
				string memberName = ce.Member.Name;
				if (memberName == "Connection")
				{
					if(ce.NewValue == null)
					{
						// Clearing Connection in the designer removes the binding, so no stale
						// expression is serialized.
						this.DataBindings.Remove("Connection");
					}
					else
					{
						string sName ="";
						// The binding expression is the site name of the component chosen as the
						// connection; it stays empty if that component is not in the container.
						foreach (IComponent c in this.Component.Site.Container.Components)
						{
							if (c == ce.NewValue)
								sName=c.Site.Name;
						}

						DataBinding d = new DataBinding("Connection", typeof(IDbConnection), sName);
						this.DataBindings.Add(d);					
					}
					this.OnBindingsCollectionChanged("Connection");
					this.UpdateDesignTimeHtml();
 				}
			}
			base.OnComponentChanged (sender, ce);
		}

		/// <summary>
		/// Indica se o controle precisa realizar olhar os Bindings para montar a pré-visualização do componente.
		/// </summary>
		public override bool DesignTimeHtmlRequiresLoadComplete
		{
			get 
			{
				// The preview needs load to finish only when a Connection binding exists, since
				// the component it names must be found first.
				return this.DataBindings["Connection"] != null;
			}
		}
		/// <summary>
		/// Retorna a pré-visualização do controle.
		/// </summary>
		/// <returns>pré-visualização do controle.</returns>
		public override string GetDesignTimeHtml()
		{
			LookUpLabel l = (LookUpLabel)this.Component;
			DataBinding b = this.DataBindings["Connection"];
			// At design time the Connection is resolved from the binding expression so the preview
			// has a live object to use.
			if ((l.Connection == null) && (b != null))
			{
				foreach (IComponent c in this.Component.Site.Container.Components)
				{
					if (c.Site.Name.Equals(b.Expression))
						l.Connection= (IDbConnection)c.Site.Component;
				}
			}
			return base.GetDesignTimeHtml ();
		}
	}
	#endregion
	#region LookUpLabelSerializerClass
	//#################################################################################
	//#################################################################################

	/// <summary>
	/// Serializador de código do HTML para o controle <see cref="LookUpLabel"/>.
	/// </summary>
	public class LookUpLabelSerializer : CodeDomSerializer
	{
		public override object Deserialize(IDesignerSerializationManager manager, object codeObject)
		{
			// Deserializing is handed to the serializer for Label, the base type.
			CodeDomSerializer baseSerializer = (CodeDomSerializer)manager.GetSerializer(typeof(LookUpLabel).BaseType, typeof(CodeDomSerializer));

			return baseSerializer.Deserialize(manager, codeObject);
		}

		public override object Serialize(IDesignerSerializationManager manager, object value)
		{
			CodeDomSerializer baseSerializer = (CodeDomSerializer)manager.GetSerializer(typeof(LookUpLabel).BaseType, typeof(CodeDomSerializer));
			object codeObject = baseSerializer.Serialize(manager, value);

			if (codeObject is CodeStatementCollection)
			{
				CodeStatementCollection statements = (CodeStatementCollection)codeObject;
				// When a Connection is set, a DataBind call on the field named by the control ID
				// is emitted so the binding is applied in the generated code.
				if(((LookUpLabel)value).Connection != null)
				{
					CodeCommentStatement comment = new CodeCommentStatement(((LookUpLabel)value).ID);
					statements.Add(comment);
					statements.Add(
						new CodeMethodInvokeExpression(
							new CodeFieldReferenceExpression(
								new CodeThisReferenceExpression(), ((LookUpLabel)value).ID
								),
						 "DataBind",
						 new CodeExpression[0]
						 )
						 );
				}

			}
			return codeObject;
		}

	}
	#endregion
}
