/*
 * Implements an ADO.NET command over a LightBase connection: setting the command text compiles it
 * at once into a list of compiled commands, using the shared parameter collection, except for text
 * starting with "textsearch" or "@@", which is parsed only when it runs. ExecuteNonQuery,
 * ExecuteReader and ExecuteScalar all need an open connection and go through ExecuteCommand.
 * ExecuteCommand sends each compiled command to a handler that opens an ObjectCursor on a base,
 * using a LightBase search sentence built from the where list, then writes or reads members and
 * closes the cursor. A select is the exception: its cursor is left open and handed to a data
 * reader. The results of several compiled commands are merged into one value, and class creation
 * or deletion turns class metadata into LightBase base structures, keeping the group and field ids
 * of a base that already exists.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.InteropServices;
using AlvoVex.Data.LightBaseProvider.ObjectMap;
using AlvoVex.Data.LightBaseProvider.Compiler;
using LBCOMLib;
namespace AlvoVex.Data.LightBaseProvider
{
	/// <summary>
	/// Implementação de IDbCommand para o provider da lightbase.
	/// </summary>
	[ToolboxBitmap(typeof(LightBaseCommand))]
	[DesignerCategory("Code")]
	public sealed class LightBaseCommand : Component, IDbCommand
	{
		#region Membros
		/// <summary>
		/// Set by the two-argument constructor or the Connection property; each Execute method
		/// throws unless it is non-null and open.
		/// </summary>
		private LightBaseConnection	objConnection;
		/// <summary>
		/// Raw command text; ExecuteCommand and ExecuteTextSearch read it again at execution time,
		/// so it must stay in step with the compiled code.
		/// </summary>
		private string				sCmdText;
		/// <summary>
		/// Stays None, because the setter rejects every other value.
		/// </summary>
		private UpdateRowSource		objUpdatedRowSource = UpdateRowSource.None;
		private LightBaseParameterCollection objParameters = new LightBaseParameterCollection();
		/// <summary>
		/// Compiled commands produced by Compile; null until a compilable text has been set.
		/// ExecuteReader looks at its last entry to choose the reader type.
		/// </summary>
		private AlvoVex.Data.LightBaseProvider.Compiler.CompiledCommandCollection objCompiledCode = null;
		/// <summary>
		/// Created in InitializeComponent and disposed in Dispose.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion
		
		#region Construtores

		/// <summary>
		/// Designer constructor; the command registers itself with the container so that it is
		/// disposed along with it.
		/// </summary>
		public LightBaseCommand(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}
		/// <summary>
		/// The text is compiled here, so invalid text makes the constructor throw the compiler's
		/// first error.
		/// </summary>
		public LightBaseCommand(string cmdText, LightBaseConnection connection)
		{
			InitializeComponent();
			objConnection = connection;
			CommandText = cmdText;
		}
		public LightBaseCommand()
		{
			InitializeComponent();
		}
		public LightBaseCommand(string cmdText)
		{
			InitializeComponent();
			CommandText = cmdText;
		}

		/// <summary>
		/// Disposes only the internal component container; the connection and parameters are not
		/// touched.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#endregion

		#region Propriedades

		[Description("Texto do comando a ser executado"),Category("Data")]
		public string CommandText
		{
			// Returns the text exactly as set, not the compiled form.
			get{return sCmdText;}
			set	
			{
				// The text is stored before Compile runs, because Compile reads the field rather
				// than the value argument.
				sCmdText = value;
				Compile();
			}
		}
		[Browsable(false),Category("Misc")]
		public int CommandTimeout
		{
			// Timeouts are not supported: only zero is accepted and reported.
			get{return 0;}
			set
			{
				if(value != 0)
					throw new NotSupportedException();
			}
		}
		[Browsable(false),Category("Data")]
		public CommandType CommandType
		{
			// Only plain text commands are accepted; any other command type throws
			// NotSupportedException.
			get{return CommandType.Text;}
			set
			{
				if(value != CommandType.Text)
					throw new NotSupportedException();
			}
		}

		IDbConnection IDbCommand.Connection
		{
			get{return Connection;}
			// The cast throws InvalidCastException for any connection that is not a
			// LightBaseConnection.
			set{Connection = (LightBaseConnection)value;}
		} 
		[Description("Conexão usada pelo comando"),Category("Behavior")]
		public LightBaseConnection Connection
		{
			get{return objConnection;}
			set{objConnection = value;}
		} 

		[Category("Data"),DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		,Description("A coleção de parâmetros")]
		public LightBaseParameterCollection Parameters
		{
			get{return objParameters;}
		}

		IDataParameterCollection IDbCommand.Parameters
		{
			get{return objParameters;}
		}

		[Browsable(false)]
		public IDbTransaction Transaction
		{
			// Transactions are not supported: null is always returned and only null can be
			// assigned.
			get{return null;}
			set
			{
				if (value != null)
					throw new NotSupportedException();
			}
		}
		[Browsable(false)]
		public UpdateRowSource UpdatedRowSource
		{
			get{return objUpdatedRowSource;}
			set
			{
				if(value != UpdateRowSource.None)
					throw new ArgumentException();

				objUpdatedRowSource = value;
			}
		}
		#endregion

		#region Métodos públicos
		/// <summary>
		/// There is no cancellation path; calling this always throws.
		/// </summary>
		public void Cancel()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// The new parameter is not added to Parameters; the caller must add it before executing.
		/// </summary>
		public IDbDataParameter CreateParameter()
		{
			return new LightBaseParameter();
		}

		/// <summary>
		/// Executes the command.
		/// </summary>
		/// <returns>Returns and int containing the number of affected objects.</returns>
		public int ExecuteNonQuery()
		{
			//se não está válida, abortar
			if (objConnection == null || objConnection.State != ConnectionState.Open)
				throw new InvalidOperationException("Connection must valid and open");
			
			// A cursor result counts its objects; any other result is converted to int, for
			// example the summed insert and update counts from ExecuteCompiledCode. A "@@name"
			// command returns the stored auto-increment value converted to int.
			object resultObject = this.ExecuteCommand();
			if (resultObject != null)
			{
				if(resultObject.GetType() != typeof(ObjectCursor))
					return Convert.ToInt32(resultObject);
				else
					return ((ObjectCursor)resultObject).Count;
			}
			return 0;
		}

		IDataReader IDbCommand.ExecuteReader()
		{
			return ExecuteReader();
		}

		/// <summary>
		/// Same as ExecuteReader(CommandBehavior.Default).
		/// </summary>
		public LightBaseDataReader ExecuteReader()
		{
			return ExecuteReader(CommandBehavior.Default);
		}

		IDataReader IDbCommand.ExecuteReader(CommandBehavior behavior)
		{
			return ExecuteReader(behavior);
		}

		/// <summary>
		/// Picks the reader from the result: a cursor gives a connected reader or a view reader, a
		/// DataSet or an int gives a view reader, and anything else gives null.
		/// </summary>
		public LightBaseDataReader ExecuteReader(CommandBehavior behavior)
		{
			//se não está válida, abortar
			if (objConnection == null || objConnection.State != ConnectionState.Open)
				throw new InvalidOperationException("Connection must valid and open");
			
			// Runs the whole compiled batch; only the final result decides the reader.
			object resultObject = this.ExecuteCommand();
			
			if (resultObject != null && resultObject is ObjectCursor) //retorno é obj. cursor?
			{
				// There is no compiled code when a "textsearch" text was set on a fresh command,
				// so its cursor gets a plain connected reader.
				if(objCompiledCode == null)
					return new LightBaseConnectedDataReader((ObjectCursor)resultObject);

				//se for um select, mudar datareader.
				if(objCompiledCode[objCompiledCode.Count-1] is SelectCommand)
				{
					SelectCommand cmd = (SelectCommand)objCompiledCode[objCompiledCode.Count-1];
					// Params holds the select modifier as space-separated words. For example, "top
					// 10" gives vtTop with "10". A "top" with no second word makes the index
					// sViewCommands[1] throw.
					string[] sViewCommands = cmd.Params.Split(' ');
					switch(sViewCommands[0])
					{
						case "top":return new LightBaseViewDataReader((ObjectCursor)resultObject,LightBaseViewDataReader.eViewType.vtTop,sViewCommands[1]);
						case "first":return new LightBaseViewDataReader((ObjectCursor)resultObject,LightBaseViewDataReader.eViewType.vtFirst,"");
						case "last":return new LightBaseViewDataReader((ObjectCursor)resultObject,LightBaseViewDataReader.eViewType.vtLast,"");
						// "count" replaces the rows with a single row holding the cursor's object
						// count.
						case "count":return ExecuteSelectCount(resultObject);
					}
				}
				// Only KeyInfo passes the connection on to the reader; every other behavior value
				// is handled like Default.
				if(behavior == CommandBehavior.KeyInfo)
					return new LightBaseConnectedDataReader((ObjectCursor)resultObject,objConnection);

				return new LightBaseConnectedDataReader((ObjectCursor)resultObject);
			}
			else if(resultObject is DataSet)
				return new LightBaseViewDataReader((DataSet)resultObject);
			else if(resultObject is int)
				return new LightBaseViewDataReader(Convert.ToInt32(resultObject));
			else
				return null;
		}
		/// <summary>
		/// Builds a one-table DataSet named after the cursor's extent, with one int column "value"
		/// and one row. For a cursor of 42 objects, the reader yields a single row with value 42.
		/// </summary>
		private static LightBaseDataReader ExecuteSelectCount(object resultset)
		{
			DataSet countDS = new DataSet();
			countDS.Tables.Add(((ObjectCursor)resultset).ExtentName);
			countDS.Tables[0].Columns.Add("value",typeof(int));
			DataRow row = countDS.Tables[0].NewRow();
			row[0] = ((ObjectCursor)resultset).Count;
			countDS.Tables[0].Rows.Add(row);
			return new LightBaseViewDataReader(countDS);
		}
		public object ExecuteScalar()
		{
			//se não está válida, abortar
			if (objConnection == null || objConnection.State != ConnectionState.Open)
				throw new InvalidOperationException("Connection must valid and open");
			// "@@name" reads an auto-increment value saved by an earlier insert on the same
			// connection. "@@OID" looks up key "OID", because every leading '@' is trimmed.
			if(sCmdText.StartsWith("@@"))
			{
				string savedIncrValue = sCmdText.TrimStart('@');
				object objValue = objConnection.SavedAutoIncrementalValues[savedIncrValue];
				if(objValue == null)
					throw new LightBaseException(savedIncrValue + " not found!");
				else
					return objValue;
			}
			LightBaseDataReader r = null;
			object objResult = null;

			try
			{
				// Ordinary text goes through the full reader path, and only column 0 of the first
				// row is kept. If there are no rows, the result is null.
				r = ExecuteReader();
				if(r.Read())
					objResult = r[0];
			}
			finally
			{
				// The reader is closed even when Read or the indexer throws, which releases the
				// cursor it wraps.
				if(r!=null)
					r.Close();
			}
			

			return objResult;
		}
		/// <summary>
		/// Does nothing, because compilation already happens when CommandText is set.
		/// </summary>
		public void Prepare()
		{
		}

		#endregion

		#region Métodos privados

		//compila/valida
		private void Compile()
		{
			// "textsearch" text (case-sensitive prefix, longer than ten characters) is not
			// compiled; ExecuteTextSearch parses it by hand. objCompiledCode keeps whatever it
			// held before.
			if( (sCmdText.Length > 10) && (sCmdText.Substring(0,10) == "textsearch") )
				return;
			// "@@name" text is not compiled either; ExecuteScalar resolves it directly.
			if( (sCmdText.Length > 2) && ( sCmdText.StartsWith("@@") ) )
				return;

			AlvoVex.Data.LightBaseProvider.Compiler.Compiler compiler = new AlvoVex.Data.LightBaseProvider.Compiler.Compiler();
			// Only the first error is reported, and objCompiledCode is left unchanged when
			// compilation fails.
			if(!compiler.Compile(sCmdText,objParameters))
				throw new LightBaseException(compiler.ErrorList[0]);
			objCompiledCode = compiler.CompiledCode;
		}
		
		//a execução de comandos é feita sempre depois da compilação do códgo.

		private object ExecuteCommand()
		{
			// The same prefix tests as Compile decide which path runs, so the two methods must
			// stay in agreement.
			if( (sCmdText.Length > 10) && (sCmdText.Substring(0,10) == "textsearch") )
				return ExecuteTextSearch();
			if(sCmdText.StartsWith("@@"))
				return ExecuteScalar();
			
			return ExecuteCompiledCode(objCompiledCode);
		}

		/// <summary>
		/// Turns the compiled where list into LightBase search text, joined by single spaces.
		/// Parameter operands starting with "@" are swapped for the parameter value only while
		/// their text is built, so the compiled command keeps the parameter name.
		/// </summary>
		private string WhereSentenceToLbwSentence(string sExtentAlias, ArrayList objWhereCommand)
		{
			// transfere lógica de tradução da frase where pro lado de cá..			
			string SQ =  "";
			// Holds the extent alias of the last operand when it names a field of another extent,
			// for example "b" for "b.name"; otherwise it is empty. The next "E" uses it.
			string con = "";
			// Becomes true when any operand carries the "NAO " operator, and then the whole
			// sentence is prefixed with "* ".
			bool bNot = false;
			// Each token is appended with a leading space. For example, "(", an operand and ")"
			// give " ( <operand> )".
			for(int i = 0; i < objWhereCommand.Count; i++)
			{
				object obj = objWhereCommand[i];
				if(obj.GetType() == typeof(ExprOperand))
				{
					ExprOperand eo = ((ExprOperand)obj);
					// faz expansao do parametro
					object oOriginalValue = eo.Value;
					// Only string operands starting with '@' are parameters. "@id" reads
					// objParameters["id"], because every leading '@' is trimmed.
					if( (eo.Value.GetType()==typeof(string)) && (((string)eo.Value).StartsWith("@")))
					{
						string s = (string)eo.Value;
						eo.Value = ((LightBaseParameter)objParameters[s.TrimStart('@')]).Value;
					}

					// faz partes do processo de montagem da frase where.. e complexifica a solucao da frase como um todo
					// substituindo o where da lbw
					try
					{
						SQ = SQ +" " + eo.ToLbw();
					}
					finally
					{
						// Restored even if ToLbw throws, so a later execution finds the parameter
						// name again and picks up new parameter values.
						eo.Value = oOriginalValue;
					}

					// descobre facilmente se a condicao é para usar o "!" da frase lbw
					if(eo.Operator == "NAO ")
						bNot = true;

					// finalmente, Verifica se o campo pertence a um outro extent, onde a conexão é feita por outro campo que não o OID
					if(eo.Field.IndexOf('.') != -1)
					{
						// Only the part before the first dot is compared with the alias. A field
						// in the command's own extent clears con, so no grouping is added.
						string[] sFields = eo.Field.Split('.');
						con = sFields[0];
						if(con == sExtentAlias)
							con = "";
					}
					else
						con = "";
				}
				else if(obj.ToString() == "(" || obj.ToString() == ")")
					SQ = SQ +" " + obj.ToString();
					//se o operador é "E", e o campo é de outra extent....
				else if(obj.ToString() == "E" && con != "")
				{
					// When an "E" joins two operands on the same foreign alias, it becomes "
					// NOGRUPO". For example, with alias "a", the tokens a.x E b.y E b.z give "
					// <a.x> E <b.y> NOGRUPO <b.z>": the first "E" stays because con is empty after
					// a.x.
					bool bConnectionCommandAdded = false;
					if(i+1 < objWhereCommand.Count && objWhereCommand[i+1].GetType() == typeof(ExprOperand))
					{
						ExprOperand eo = (ExprOperand)objWhereCommand[i+1];
						string[] sFields = eo.Field.Split('.');					
						if(sFields.Length>0 && sFields[0] == con)
						{
							SQ += " NOGRUPO";
							bConnectionCommandAdded = true;
						}
					}
					if(!bConnectionCommandAdded)
						SQ = SQ +" " + obj.ToString();
				}
				else
					SQ = SQ +" " + obj.ToString();
			}
			// Applied once for the whole sentence, however many negated operands there are.
			if(bNot) 
				SQ = "* " + SQ;
			return SQ;
		}
		
		private object ExecuteCompiledCode(CompiledCommandCollection Code)
		{
			// Stays null until the first command produces a result, so a single command returns
			// its own value unchanged.
			object result = null;
			foreach(iCompiledCommand command in Code)
			{
				object subResult = null;
				switch(command.Type)
				{
					case eCommandType.cmdCreateClass:
                        // Class creation counts as one affected item.
                        subResult = this.ExecuteCreateClassCommand((ClassCommand)command);
                        break;
					case eCommandType.cmdCreateObject:
						this.ExecuteCreateObjectCommand((NewObjectCommand)command);
						// Inserts and object creation count as one each, however many objects the
						// insert touched.
						subResult = 1;
						break;
					case eCommandType.cmdSelect:
						subResult = this.ExecuteSelectCommand((SelectCommand)command);
						break;
					case eCommandType.cmdDelete:
						subResult = this.ExecuteDeleteCommand((DeleteCommand)command);
						break;
					case eCommandType.cmdDeleteObject:
						subResult = this.ExecuteDeleteObjectCommand((DeleteObjectCommand)command);
						break;
					case eCommandType.cmdInsert:
						this.ExecuteInsertCommand((InsertCommand)command);
						subResult = 1;
						break;
					case eCommandType.cmdUpdate:
						subResult = this.ExecuteUpdateCommand((UpdateCommand)command);
						break;
				}
				// A select's result always replaces the accumulated value, so a batch that ends
				// with a select returns its cursor or DataSet.
				if(result == null || command.Type == eCommandType.cmdSelect)
					result = subResult;
				else
				{
					// Counts are summed. For insert, insert, then an update of 3 objects, the
					// result goes 1, 2, 5. A non-int result from an earlier select counts as 0, so
					// a select followed by an insert gives 1.
					int iAccResult = 0;
					if(result is int)
						iAccResult = (int)result;

					iAccResult += (int)subResult;

					result = iAccResult;
				}
			}
			return result;
		}
		
		/// <summary>
		/// Resolves parameters and "null" literals in a values list. Nested lists are kept nested,
		/// so each output entry stays at its input position as long as every entry is a string, a
		/// CollectionValue or an ArrayList; other kinds are not copied.
		/// </summary>
		private ArrayList ParamsListToValuesList(ArrayList Values)
		{
			ArrayList returnList = new ArrayList();
			
			foreach(object obj in Values)
			{
				if(obj.GetType() == typeof(string))
					returnList.Add(GetParamValue(obj));
				if(obj is CollectionValue)
				{
					CollectionValue cv = (CollectionValue)obj;
					// The inner value is resolved first and wrapped in a new CollectionValue, so
					// the compiled command keeps its original "@name" value.
					CollectionValue newCV = new CollectionValue(cv.Field,GetParamValue(cv.Value));
					returnList.Add(GetParamValue(newCV));
				}
				if(obj is ArrayList)
					returnList.Add(ParamsListToValuesList((ArrayList)obj));
			}
			return returnList;
		}

		private object GetParamValue(object Value)
		{
			// Compares the text form, so any value whose ToString is "null" or starts with '@' is
			// treated specially.
			string val = Value.ToString();
			
			// Only the lowercase literal "null" maps to DBNull.Value.
			if(val == "null")
				return DBNull.Value;

			if(val.StartsWith("@"))//no caso de parametro
				return ((LightBaseParameter)(objParameters[val.TrimStart('@')])).Value;
			else
				return Value;
		}
		/// <summary>
		/// Assigns each listed field on the cursor's current object. The value is taken from the
		/// same position in the values list, and DBNull is used for every field when that list is
		/// empty.
		/// </summary>
		private void AddFieldValues(ObjectCursor objCursor,StringCollection objFieldsList,ArrayList objValuesList)
		{
			foreach(string sFld in objFieldsList)
			{
				// IndexOf finds the first occurrence, so a field named twice receives the value at
				// its first position both times.
				int pos = objFieldsList.IndexOf(sFld);
				object value;
				if(objValuesList.Count > 0)
					value = objValuesList[pos];
				else
					value = DBNull.Value;
				// The branches below match the exact runtime type of the member, so a member of
				// any other type is silently left unchanged.
				IObjectMember objMemberAdd = objCursor.Members[sFld];
				//se publico, é uma property qualquer. :)
				if(	(objMemberAdd.GetType() == typeof(AttributeMember) ) )
					objMemberAdd.Value = value;
				//caso seja uma coleção simples
				if( (objMemberAdd.GetType() == typeof(CollectionMember) ) )
					((CollectionMember)objMemberAdd).AddValue(value);
				//caso campo complexo, ponto para o primeiro item
				if( (objMemberAdd.GetType() == typeof(ComplexCollectionItem) ) )
				{
					((ComplexCollectionItem)objMemberAdd).SetDefaultRow(((ComplexCollectionItem)objMemberAdd).Rows);
					((ComplexCollectionItem)objMemberAdd).Value = value;
				}
				//caso coleção complexa, incluir nova linha e associar o campo
				if( (objMemberAdd.GetType() == typeof(ComplexCollectionMember) ) )
					((ComplexCollectionMember)objMemberAdd).AddValue(value);
			}
				
		}
		/// <summary>
		/// Resolves a class name to its extent through the connection's metadata, then runs an
		/// ordinary insert into that extent.
		/// </summary>
		private void ExecuteCreateObjectCommand(NewObjectCommand Code)
		{
			InsertCommand icmd = new InsertCommand();

			MetaData meta = MetaDataManager.GetClassMetaData(objConnection,Code.ObjectName,false);

			//caso não exista essa classe...
			if(meta == null)
				throw new LightBaseException("invalid class: " + Code.ObjectName);

			if(meta.ExtentName == "")
				throw new LightBaseException("this class not have a extent yet.");

			icmd.ObjectName = meta.ExtentName; //nome do objeto...

			// Field and value are added in the same enumeration step, so they share a position,
			// which AddFieldValues relies on.
			foreach(string s in Code.Values.Keys) //coluna e valor..
			{
				icmd.FieldsList.Add(s);
				icmd.ValuesList.Add(Code.Values[s]);
			}

			ExecuteInsertCommand(icmd);
		}
		
		private void ExecuteInsertCommand(InsertCommand Code)
		{
			// ParentParams acts as a where list: with conditions it selects existing objects to
			// append values to; without any, the cursor is only used to add a new object.
			ObjectCursor objCursor = new ObjectCursor(objConnection.OpenBase(Code.ObjectName,WhereSentenceToLbwSentence(Code.ObjectName,Code.ParentParams),false));
			//caso não tenha sido indicado as propriedades...sejas todas elas
			if(0==Code.FieldsList.Count)
			{
				// When no fields are named, member names other than OID are taken in member order
				// until there are as many fields as values. For example, two values with members
				// OID, a, b, c fill fields a and b.
				foreach(IObjectMember oMbr in objCursor.Members)
				{
					//caso não seja OID e tenham faltado itens...
					if(oMbr.Name !="OID" && Code.FieldsList.Count < Code.ValuesList.Count) 
						Code.FieldsList.Add(oMbr.Name);
				}
			}
			ArrayList objValuesList = ParamsListToValuesList(Code.ValuesList);

			//cria o registro e a lista de campos
			try
			{
				// With parent conditions, every matching object gets the values appended, for
				// example a new collection row, and is saved; when nothing matches, nothing is
				// written.
				if(Code.ParentParams.Count>0)
				{
					if(objCursor.Count > 0)
					{
						for(int iObj = 0;iObj<objCursor.Count;iObj++)
						{
							if(!objCursor.BeginChanges())
								throw new LightBaseException("Could not start changes in object!");

							AddFieldValues(objCursor,Code.FieldsList,objValuesList);
							objCursor.SaveObject();
							objCursor.NextObject();
						}
					}
				}
				else
				{
					// Without conditions, the record buffer is cleared first so that values from
					// the cursor's current object do not leak into the new object.
					objCursor.ClearRecord();
					AddFieldValues(objCursor,Code.FieldsList,objValuesList);
					objCursor.AddObject();
				}
				
				// Records the generated auto-increment values on the connection, where a later
				// "@@name" ExecuteScalar reads them.
				objConnection.SaveAutoIncrementalValues(objCursor);
			}
			finally
			{
				objCursor.Close();
				objCursor = null;
			}
		}
		
		private int ExecuteUpdateCommand(UpdateCommand Code)
		{
			// Opens every object matching the where list; each one gets the same assignments.
			ObjectCursor objCursor = new ObjectCursor(objConnection.OpenBase(Code.ObjectName,WhereSentenceToLbwSentence(Code.ObjectName,Code.WhereParams),false));
			// Counts saved objects, one per match, whether or not any field value changed.
			int retVal = 0;

			try
			{
				ArrayList objValuesList = ParamsListToValuesList(Code.ValuesList);

				if(objCursor.Count > 0)
				{
					for(int pos = 0;pos < objCursor.Count;pos++)
					{
						if(!objCursor.BeginChanges())
							throw new LightBaseException("Could not start changes in object!");
						foreach(string sFld in Code.FieldsList)
						{
							// Because sFld comes from FieldsList itself, param is never -1 here;
							// it selects the value at the field's position.
							int param = Code.FieldsList.IndexOf(sFld);

							int row = 0;

							if(param != -1) //caso tenha valor para o parâmetro
							{	
								object value = objValuesList[param];
								IObjectMember fld = null;
								//vê se é complexo/multivalorado
								if(sFld.IndexOf('[') != -1)
								{
									string[] sPrefix = sFld.Split('.');
									// Parses an index in the field name. For "phones[2]", sPrefix
									// is ["phones[2]"], the index part "2]" trims to 2, the member
									// is "phones", and row becomes 3. For "items[0].price", the
									// member is "items.price" and row becomes 1.
									row = Convert.ToInt32(sPrefix[0].Split('[')[1].Trim("[]".ToCharArray()));
									if(sPrefix.Length > 1)
										fld = objCursor.Members[sPrefix[0].Split('[')[0] + "." + sPrefix[1]];
									else
										fld = objCursor.Members[sPrefix[0].Split('[')[0]];
									// The +1 keeps row above zero whenever an index was given, so
									// row > 0 separates indexed assignments from whole-member
									// assignments below.
									row = row + 1;
								}
								else
									fld = objCursor.Members[sFld];

								//caso esteja setando propriedade valorada
								if(fld.Type != AlvoVex.Data.LightBaseProvider.ObjectMap.eMemberType.mtAttribute)
								{
									if(row > 0)
									{
										//reduz em 1, pq no lightbase primeira linha da coluna é 0
										row = row - 1;
										switch(fld.Type)
										{
											case AlvoVex.Data.LightBaseProvider.ObjectMap.eMemberType.mtComplexTypeMember:
												((ComplexCollectionItem)fld).SetDefaultRow(row);
												((AttributeMember)fld).Value = value;
												break;
											case AlvoVex.Data.LightBaseProvider.ObjectMap.eMemberType.mtSimpleTypeCollection:
												((CollectionMember)fld)[row] = value;
												break;
											case AlvoVex.Data.LightBaseProvider.ObjectMap.eMemberType.mtComplexTypeCollection:
												((ComplexCollectionMember)fld).SetValue(value,row);
												break;
										}
									}
									else
									{
										// Without an index, a collection is emptied and given the
										// value as its only row 0, and a complex member is set at
										// row 0.
										switch(fld.Type)
										{
											case AlvoVex.Data.LightBaseProvider.ObjectMap.eMemberType.mtComplexTypeMember:
												((ComplexCollectionItem)fld).SetValue(value,0);
												break;
											case AlvoVex.Data.LightBaseProvider.ObjectMap.eMemberType.mtComplexTypeCollection:
												((ComplexCollectionMember)fld).DeleteAll();
												((ComplexCollectionMember)fld).SetValue(value,0);
												break;
											case AlvoVex.Data.LightBaseProvider.ObjectMap.eMemberType.mtSimpleTypeCollection:
												((CollectionMember)fld).DeleteAll();
												((CollectionMember)fld).SetValue(value,0);
												break;
										}
									}
								}
								else
									fld.Value = value;
							}
						}						
						// Each object is saved before moving on; an exception thrown partway
						// leaves earlier objects already saved.
						objCursor.SaveObject();
						objCursor.NextObject();
						retVal++;
					}
				}
			}
			finally
			{
				objCursor.Close();
				objCursor = null;
			}

			return retVal;
		}
		
		private object ExecuteSelectCommand(SelectCommand Code)
		{
			// Only single-extent selects run; more than one extent is rejected below.
			if(Code.Extents.Count == 1)
			{
				// These three names are system lists, built as DataSets instead of being opened as
				// bases.
				if(Code.Extents[0] == "extents" || Code.Extents[0] == "servers" || Code.Extents[0] == "users")
					return ExtentToDataSet(Code.Extents[0],Code.View);
				
				if(Code.Extents[0].IndexOf('.') != -1)
				{
					string sBase = Code.Extents[0].Split('.')[0];
					string sExtentOrMember = Code.Extents[0].Split('.')[1];
					// "base.reports" lists the base's reports as rows with OID 1 to Reports, the
					// names fetched with the 1-based get_Report.
					if(sExtentOrMember =="reports")
					{
						DataSet reports = new DataSet("Reports in " + sBase);
						reports.Tables.Add("Reports");
						reports.Tables[0].Columns.Add("OID",typeof(int));
						reports.Tables[0].Columns[0].ReadOnly = true;
						reports.Tables[0].Columns.Add("name",typeof(string));
						reports.Tables[0].Columns[1].ReadOnly = true;
						LBCOM_Base obase = this.objConnection.GetBase(sBase);
						for (int i = 1; i <= obase.Reports; i++)
						{
							DataRow r = reports.Tables[0].NewRow();
							r[0] = i;
							r[1] = obase.get_Report(i);
							reports.Tables[0].Rows.Add(r);
						}
						reports.AcceptChanges();
						return reports;
					}
					// "base.member" is rewritten into a select on the base with a view of just
					// that member. The rewrite is stored in the compiled command, so later runs go
					// straight to the base.
					Code.View = new StringCollection();
					Code.View.Add(sExtentOrMember);
					Code.Extents.Clear();
					Code.Extents.Add(sBase,sBase);
				}

				// The cursor is returned open; the data reader built from it is responsible for
				// closing it.
				ObjectCursor objCursor = new ObjectCursor(objConnection.OpenBase(Code.Extents[0],WhereSentenceToLbwSentence(Code.Extents[0],Code.WhereParams),Code.FilterChildren),Code.View);
				objCursor.SortExpression = Code.OrderByCommand;
				return objCursor;
			}
			else
				throw new NotSupportedException("Joins não são suportados ainda.");
		}
		/// <summary>
		/// ExecuteSelectCommand calls this only for "extents", "servers" or "users", each filled
		/// from its system extent class.
		/// </summary>
		private DataSet ExtentToDataSet(string sExtentName, StringCollection objView)
		{
			switch(sExtentName)
			{
				case "extents":
					return Data.LightBaseProvider.SystemDatabase.ExtentsExtent.Fill(objConnection);
				case "servers":
					return Data.LightBaseProvider.SystemDatabase.ServersExtent.Fill(objConnection);
				case "users":
					return Data.LightBaseProvider.SystemDatabase.UsersExtent.Fill(objConnection);
			}
			// Any other name is opened as a base with no search sentence and converted to a
			// DataSet.
			ObjectCursor objCursor = new ObjectCursor(objConnection.OpenBase(sExtentName,null,false),objView);
			return objCursor.GetDataSet(-1);
		}
		
		/// <summary>
		/// Accepts "base", "base.member" or "base.member[n]". For example, "people.phones[1]" gives
		/// base "people", member "phones" and row 1.
		/// </summary>
		private int ExecuteDeleteCommand(DeleteCommand objCmd)
		{
			string sBase = objCmd.ObjectName;
			string sMember = "";
			int iRow = -1;
			if(objCmd.ObjectName.IndexOf('.')!=-1)
			{
				int iDotPos = objCmd.ObjectName.IndexOf('.');
				sBase = sBase.Substring(0,iDotPos);
				sMember = objCmd.ObjectName.Substring(iDotPos+1);
				if(sMember.IndexOf("[")!=-1)
				{
					iRow = Convert.ToInt32(sMember.Split('[')[1].TrimEnd(']'));
					sMember = sMember.Split('[')[0];
				}
			}
			ObjectCursor objCursor = new ObjectCursor(objConnection.OpenBase(sBase,WhereSentenceToLbwSentence(sBase,objCmd.WhereParams),false));
			int deletedRecords = 0;
			try
			{
				if(objCursor.Count > 0)
				{
					// Without a member, the whole matched objects are deleted and the count comes
					// from DeleteAll.
					if(sMember!="")
					{
						if(iRow != -1)
						{
							
							// With a row index, only the cursor's current object, the first match,
							// is changed, and the result is 1 if that row was removed.
							if(!objCursor.BeginChanges())
								throw new LightBaseException("Could not start changes in object!");
							// A member that is neither kind of collection is left unchanged,
							// though the object is still saved.
							if(objCursor.Members[sMember].Type == eMemberType.mtSimpleTypeCollection)
							{
								if(((CollectionMember)objCursor.Members[sMember]).DeleteRow(iRow))
									deletedRecords 	= 1;
							}
							if(objCursor.Members[sMember].Type == eMemberType.mtComplexTypeCollection)
							{
								if(((ComplexCollectionMember)objCursor.Members[sMember]).DeleteRow(iRow))
									deletedRecords = 1;
							}
							objCursor.SaveObject();
						}
						else
						{
							// Without a row index, the member's collection is emptied in every
							// matched object.
							for(int iObj = 0;iObj<objCursor.Count;iObj++)
							{
								if(!objCursor.BeginChanges())
									throw new LightBaseException("Could not start changes in object!");
								if(objCursor.Members[sMember].Type == eMemberType.mtSimpleTypeCollection)
									deletedRecords = ((CollectionMember)objCursor.Members[sMember]).DeleteAll();
								if(objCursor.Members[sMember].Type == eMemberType.mtComplexTypeCollection)
									deletedRecords = ((ComplexCollectionMember)objCursor.Members[sMember]).DeleteAll();
								objCursor.SaveObject();
								objCursor.NextObject();
							}
						}
						
					}
					else
						deletedRecords = objCursor.DeleteAll();
				}
			}
			finally
			{
				objCursor.Close();
				objCursor = null;
			}
		
			return deletedRecords;
		}

		private ObjectCursor ExecuteTextSearch()
		{
			// Parses "textsearch [filterchildren] [field, ...] in <base> <query> [order by f
			// [asc|desc], ...]" by hand instead of through the compiler.
			string command_filterchildren = " filterchildren";
			string command_textsearch = "textsearch";
			string command_in = " in ";
			string command_query = "";
			string sViewCommand = "";
			StringCollection retornoView = null;

			bool filterchildren = false;
			// The option is found anywhere in the text, but the view is cut right after
			// "textsearch filterchildren", so the option must come first.
			int commandpos = sCmdText.ToLower().IndexOf(command_filterchildren);
			if(commandpos >= 0)
			{
				filterchildren = true;
				command_textsearch += command_filterchildren;
			}
			int inpos = sCmdText.ToLower().IndexOf(command_in);
			if(inpos==-1)
				throw new LightBaseException("Syntax error. \"in\" expected.");
			// Skips the four characters of " in ". The first " in " in the text is used, so a view
			// field must not contain that sequence.
			command_query = sCmdText.Substring(inpos + 4,sCmdText.Length - inpos - 4);

			sViewCommand = sCmdText.Substring(command_textsearch.Length,inpos - command_textsearch.Length);
			sViewCommand = sViewCommand.Trim();
			// An empty view leaves retornoView null, and the cursor is then opened without a view.
			if(sViewCommand != "")
			{
				string[] sView = sViewCommand.Split(',');
				retornoView = new StringCollection();
				foreach(string viewfield in sView)
					retornoView.Add(viewfield.Trim());
			}

			// The base name ends at the first space, so text after " in " must have a space after
			// the base name. For "pessoas joao", the base is "pessoas".
			inpos = command_query.IndexOf(" ");
			command_query = command_query.Substring(0,inpos);
			
			inpos = sCmdText.ToLower().IndexOf(command_in);
			string sWhere = sCmdText.Substring(inpos + 4,sCmdText.Length - inpos - 4);
			inpos = sWhere.IndexOf(" ");
			// Everything after the base name is passed through as the LightBase search text.
			sWhere = sWhere.Substring(inpos + 1,sWhere.Length -inpos - 1);
			// This search is case-sensitive, so only lowercase " order by" splits off the sort
			// keys.
			inpos = sWhere.IndexOf(" order by");
			string sOrderBy = "";

			if(inpos != -1)
			{
				// Adding 10 skips " order by" and the following space. For "joao order by nome
				// desc", the query is "joao" and the keys are "nome desc".
				sOrderBy = sWhere.Substring(inpos + 10,sWhere.Length - inpos - 10);
				sWhere = sWhere.Substring(0,inpos);
				string[] sOrderByComTipo = sOrderBy.Split(',');
				sOrderBy = "";
				foreach(string sOrdem2 in sOrderByComTipo)
				{
					string sNome = "";
					string sTipo;
					string sOrdem = sOrdem2.Trim();
					if(sOrdem.IndexOf(' ') != -1)
					{	
						sNome = sOrdem.Split(' ')[0];
						sTipo = sOrdem.Split(' ')[1];
					}
					else
					{
						sNome = sOrdem;
						sTipo = "asc";
					}
					// Keys are joined with no separator: "asc" or a bare name gives ">", and any
					// other direction gives "<". For example, "a, b desc" becomes "a>b<".
					sOrderBy += sNome;
					if(sTipo == "asc")
						sOrderBy += ">";
					else
						sOrderBy += "<";
					
				}
			}
		
			ObjectCursor objCursor;

			if(retornoView==null)
				objCursor = new ObjectCursor(objConnection.OpenBase(command_query,sWhere,filterchildren));
			else
				objCursor = new ObjectCursor(objConnection.OpenBase(command_query,sWhere,filterchildren),retornoView);
			// The cursor is returned open and unread, just like a select cursor.
			objCursor.SortExpression = sOrderBy;

			return objCursor;
		}
		
		private int ExecuteDeleteObjectCommand(DeleteObjectCommand objCmd)
		{
			// The metadata extent is refused, whatever the case of the name.
			if(objCmd.ObjectName.ToLower() == "metadata")
				throw new LightBaseException("This extent is read-only!");
			MetaData meta = MetaDataManager.GetClassMetaData(objConnection,objCmd.ObjectName,false);
			
			if(meta == null)
				throw new LightBaseException("Class " + objCmd.ObjectName + " not found.");
			// A class with descendants is refused, so a hierarchy has to be removed from the
			// leaves upward.
			if(meta.ChildClasses.Count>0)
				throw new LightBaseException("Class " + objCmd.ObjectName + " has decendents.");

			//caso possua extent...
			if(meta.ExtentName != "")
				DestroyBase(meta.ExtentName);
			
			//destroi toda a meta-informação da classe
			MetaDataManager.DeleteClass(objConnection,objCmd.ObjectName);

			return 1;
		}
		/// <summary>
		/// The connection's open handle on the base is closed before the session destroys it.
		/// Either failure raises the session's error description and code.
		/// </summary>
		private void DestroyBase(string BaseName)
		{
			if(objConnection.CloseBase(BaseName) == false)
				throw new LightBaseException(objConnection.LBSession.ErrorDescription,objConnection.LBSession.ErrorCode);
			if(objConnection.LBSession.DestroyBase(BaseName) == false)
				throw new LightBaseException(objConnection.LBSession.ErrorDescription,objConnection.LBSession.ErrorCode);
		}
		/// <summary>
		/// Creates or redefines a class. The parent must exist and must not already hold any of the
		/// new attributes. When an extent is named, its base is built or restructured, and then the
		/// class metadata is added or updated together with the command text.
		/// </summary>
		private int ExecuteCreateClassCommand(ClassCommand objCmd)
		{
			//caso seja herança, verificar se a classe mãe existe
			if(objCmd.Extends != "")
			{
				MetaData parentMeta = MetaDataManager.GetClassMetaData(objConnection,objCmd.Extends,true);
				if(parentMeta == null)
					throw new LightBaseException("Parent Class " + objCmd.Extends + " not found.");
				else
				{
					foreach(AttributeMetaData oAddAttr in objCmd.Attributes)
					{
						// Uses the parent collection's Contains, so what counts as a duplicate
						// depends on how AttributeMetaData compares.
						if(parentMeta.Attributes.Contains(oAddAttr))
							throw new LightBaseException("Duplicate Attribute: " + oAddAttr.Name);
					}
				}
			}
			//caso tenha extent a ser criado...e seja a primeira vez que a classe é criada
			if(objCmd.ExtentName != "")
			{
				// With no description given, the extent is described as "collection of <class>".
				if(objCmd.ExtentDescription == "")
					objCmd.ExtentDescription = "collection of " + objCmd.ObjectName;
				objCmd.Attributes = BuildBase(objCmd.ExtentName,objCmd.ExtentDescription,objCmd.Attributes,objCmd.Extends);
			}

			//cria a meta-informação...
			string sXMLMetaData = MetaDataManager.BuildClassMetaData(objCmd);
		
			// Looked up after the base is built, so a redefinition updates its metadata and then
			// rebuilds descendant bases against the new parent definition.
			MetaData objOldMetaData = MetaDataManager.GetClassMetaData(objConnection,objCmd.ObjectName,false);

			if(objOldMetaData != null)
			{
				MetaDataManager.UpdateClass(objConnection,CommandText,sXMLMetaData,objCmd);
				UpdateChildClasses(objOldMetaData);
			}
			else
				MetaDataManager.AddClass(objConnection,CommandText,sXMLMetaData,objCmd);
			return 1;
		}
		
		/// <summary>
		/// Rebuilds the base of every direct child that has an extent, passing the parent's type
		/// name, and then does the same for that child's children. A child without an extent is not
		/// descended into.
		/// </summary>
		private void UpdateChildClasses(MetaData objMetaData)
		{
			foreach(string objChildMeta in objMetaData.ChildClasses)
			{
				MetaData objAlteredMeta = MetaDataManager.GetClassMetaData(objConnection,objChildMeta,false);
				
				//na prática, "regera" a base
				if(objAlteredMeta.ExtentName != "")
				{
					objAlteredMeta.Attributes = BuildBase(objAlteredMeta.ExtentName,objAlteredMeta.ExtentDescription,objAlteredMeta.Attributes,objMetaData.TypeName);
					if(objAlteredMeta.ChildClasses.Count>0)
						UpdateChildClasses(objAlteredMeta);
				}
			}
		}
		private AlvoVex.Data.LightBaseProvider.Compiler.AttributeMetaDataCollection BuildBase(string sExtentName,string sDescription,AlvoVex.Data.LightBaseProvider.Compiler.AttributeMetaDataCollection objAttributes,string
			ParentClass)
		{
			// The processed attributes, which include anything resolved through the parent class,
			// build the structure, but the input collection is what gets returned.
			AlvoVex.Data.LightBaseProvider.Compiler.AttributeMetaDataCollection objNewAttributes = MetaDataManager.ProcessAttributes(objConnection,objAttributes,ParentClass);
			LBCOMLib.LBCOM_BaseStructClass objNewBaseStruct = BuildBaseStruct(sExtentName,sDescription,objNewAttributes);

			LBCOMLib.LBCOM_BaseStruct oldStruct = objConnection.GetStruct(sExtentName); 
			
			// With no existing structure the base is created; otherwise the new structure takes
			// over the old ids and replaces the base's structure.
			if(oldStruct == null)				
			{
				if(objConnection.LBSession.CreateBase(objNewBaseStruct)==false)
				{			
					// The COM structures are released on both the failure and the success paths,
					// before the exception is thrown.
					Marshal.ReleaseComObject(objNewBaseStruct);
					throw new LightBaseException(objConnection.LBSession.ErrorDescription,objConnection.LBSession.ErrorCode);
				}
				Marshal.ReleaseComObject(objNewBaseStruct);
			}	
			else
			{
				ModifyBaseStruct(objNewBaseStruct,oldStruct);
				if(objConnection.LBSession.UpdateBaseStruct(objNewBaseStruct) == false)
				{
					Marshal.ReleaseComObject(objNewBaseStruct);
					Marshal.ReleaseComObject(oldStruct);
					throw new LightBaseException(objConnection.LBSession.ErrorDescription,objConnection.LBSession.ErrorCode);
				}
				Marshal.ReleaseComObject(objNewBaseStruct);
				Marshal.ReleaseComObject(oldStruct);
			}

			return objAttributes;
		}

		private void ModifyBaseStruct(LBCOMLib.LBCOM_BaseStructClass objNewBaseStruct, LBCOMLib.LBCOM_BaseStruct objOldStruct)
		{
			// Starts new group ids above every group id in use, counting both the old groups and
			// the group numbers stored on old fields. With old groups 1 and 3 and a field in group
			// 5, new groups start at 6.
			int newGroupId = 0;
			for (int i = 1; i <= objOldStruct.Groups.Count; i++)
			{
				LBCOMLib.LBCOM_GroupStruct oldGroup = objOldStruct.Groups[i];
				if (newGroupId < oldGroup.Id)
					newGroupId = oldGroup.Id;
			}
			for (int i = 1; i <= objOldStruct.Fields.Count; i++)
			{
				LBCOMLib.LBCOM_FieldStruct oldField = objOldStruct.Fields[i];
				if (newGroupId < oldField.Group)
					newGroupId = oldField.Group;
			}
			newGroupId ++;
			// A snapshot of each new field's original group, taken because fld.Group is rewritten
			// inside the loop. For example, if new group A (id 1) maps to old id 3 and new group B
			// has id 3, then without the snapshot A's moved fields would also be moved to B.
			int[] origFieldGroups = new int[objNewBaseStruct.Fields.Count + 1];
			for (int iField = 1; iField <= objNewBaseStruct.Fields.Count; iField++)
				origFieldGroups[iField] = objNewBaseStruct.Fields[iField].Group;
			for (int i = 1; i <= objNewBaseStruct.Groups.Count; i++)
			{
				LBCOMLib.LBCOM_GroupStruct newGroup = objNewBaseStruct.Groups[i];
				bool exists = false;
				for (int iOld = 1; iOld <= objOldStruct.Groups.Count; iOld++)
				{
					LBCOMLib.LBCOM_GroupStruct oldGroup = objOldStruct.Groups[iOld];
					// Groups are matched by case-insensitive name; a match takes the old id so
					// existing data stays in its group.
					if (newGroup.Name.ToLower() == oldGroup.Name.ToLower())
					{
						for (int iField = 1; iField <= objNewBaseStruct.Fields.Count; iField++)
						{
							LBCOMLib.LBCOM_FieldStruct fld = objNewBaseStruct.Fields[iField];
							if (origFieldGroups[iField] == newGroup.Id)
								fld.Group = oldGroup.Id;
						}
						newGroup.Id = oldGroup.Id;
						exists = true;
						break;
					}
				}
				if (!exists)
				{
					for (int iField = 1; iField <= objNewBaseStruct.Fields.Count; iField++)
					{
						LBCOMLib.LBCOM_FieldStruct fld = objNewBaseStruct.Fields[iField];
						if (origFieldGroups[iField] == newGroup.Id)
							fld.Group = newGroupId;
					}
					newGroup.Id = newGroupId;
					newGroupId ++;
				}
			}

			int newFieldId = 0;
			for (int i = 1; i <= objOldStruct.Fields.Count; i++)
			{
				LBCOMLib.LBCOM_FieldStruct oldField = objOldStruct.Fields[i];
				if (newFieldId < oldField.Id)
					newFieldId = oldField.Id;
			}
			newFieldId ++;
			// Fields are matched by case-insensitive name and keep their old id and old group;
			// that old group overrides the group remapping done above.
			for (int i = 1; i <= objNewBaseStruct.Fields.Count; i++)
			{
				LBCOMLib.LBCOM_FieldStruct newField = objNewBaseStruct.Fields[i];
				bool exists = false;
				for (int iOld = 1; iOld <= objOldStruct.Fields.Count; iOld++)
				{
					LBCOMLib.LBCOM_FieldStruct oldField = objOldStruct.Fields[iOld];
					if (newField.Name.ToLower() == oldField.Name.ToLower())
					{
						newField.Id = oldField.Id;
						newField.Group = oldField.Group;
						exists = true;
						break;
					}
				}
				if (!exists)
				{
					newField.Id = newFieldId;
					newFieldId ++;
					// A new field pointing to a group that no new group carries gets a fresh group
					// number of its own.
					if (newField.Group != 0)
					{
						bool existsGroup = false;
						for (int iGroup = 1; iGroup <= objNewBaseStruct.Groups.Count; iGroup++)
						{
							LBCOMLib.LBCOM_GroupStruct grp = objNewBaseStruct.Groups[iGroup];
							if (grp.Id == newField.Group)
							{
								existsGroup = true;
								break;
							}
						}
						if (!existsGroup)
						{
							newField.Group = newGroupId ;
							newGroupId ++;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// The description goes into Name and the extent name into Alias, and the base is placed on
		/// the connection's database and server.
		/// </summary>
		private LBCOM_BaseStructClass BuildBaseStruct(string sBaseName,string sBaseDescription,AlvoVex.Data.LightBaseProvider.Compiler.AttributeMetaDataCollection objAttributes)
		{
			LBCOMLib.LBCOM_BaseStructClass objNewBaseStruct = new LBCOMLib.LBCOM_BaseStructClass();
			objNewBaseStruct.Name = sBaseDescription;
			objNewBaseStruct.Alias = sBaseName;
			objNewBaseStruct.UDBName = objConnection.Database;
			objNewBaseStruct.servername = objConnection.Server;

			// Group ids count up from 1. For the attributes name, phones (set) and addr (struct of
			// street and city), phones goes to group 1 and street and city to group 2; name takes
			// no group.
			int iGroupId = 1;
			foreach(AttributeMetaData attr in objAttributes)
			{
				if(attr.DataType == "struct")
				{
					LBCOM_GroupStruct objGroupStruct = objNewBaseStruct.Groups.Add();
					objGroupStruct.Name = attr.Name;
					objGroupStruct.Id = iGroupId;
					iGroupId ++;
					foreach(AttributeMetaData subAttr in attr.Attributes)
					{
						// Members of a struct are forced multi-valued so that they share their
						// struct's group.
						subAttr.IsSet = true;
						AddAttributeToBase(subAttr,objNewBaseStruct,objGroupStruct.Id);
					}
				}
				else
				{
					// A non-set attribute is passed the current id, but AddAttributeToBase only
					// uses it for sets, so the counter moves on for set attributes only.
					AddAttributeToBase(attr,objNewBaseStruct,iGroupId);
					if(attr.IsSet)
						iGroupId++;
				}
			}
			return objNewBaseStruct;
		}

		private void AddAttributeToBase(AttributeMetaData objAttr,LBCOM_BaseStructClass objNewBaseStruct,int iGroup)
		{
			LBCOM_FieldStruct objFieldStruct = null;
			
			// DataType must be one of the names below, because the field struct configured
			// afterwards only exists for those names.
			switch(objAttr.DataType)
			{
				case "float":
					objFieldStruct = objNewBaseStruct.Fields.Add(LBWFieldType.LBW_FLOAT);
					// "float" and "double" are both LightBase float fields and differ only in
					// their range check.
					objFieldStruct.Range = LBWRangeValidator.RANGE_CHECK_FLOAT;
					break;
				case "double":
					objFieldStruct = objNewBaseStruct.Fields.Add(LBWFieldType.LBW_FLOAT);
					objFieldStruct.Range = LBWRangeValidator.RANGE_CHECK_DOUBLE;
					break;
				case "date":
					objFieldStruct = objNewBaseStruct.Fields.Add(LBWFieldType.LBW_DATE);
					objFieldStruct.Mask = "dd/mm/yyyy";
					break;
				case "time":
					objFieldStruct = objNewBaseStruct.Fields.Add(LBWFieldType.LBW_TIME);
					objFieldStruct.Mask = "hh:mm:ss";
					break;
				case "long":
					objFieldStruct = objNewBaseStruct.Fields.Add(LBWFieldType.LBW_NUMERIC);
					objFieldStruct.Range = LBWRangeValidator.RANGE_CHECK_LONGINT;
					break;
				case "autoincrement":
					objFieldStruct = objNewBaseStruct.Fields.Add(LBWFieldType.LBW_NUMERIC);
					objFieldStruct.Range = LBWRangeValidator.RANGE_CHECK_LONGINT;
					objFieldStruct.IsAutoNumbered = 1;
					break;
				case "short":
					objFieldStruct = objNewBaseStruct.Fields.Add(LBWFieldType.LBW_NUMERIC);
					objFieldStruct.Range = LBWRangeValidator.RANGE_CHECK_INT;
					break;
				case "boolean":
					objFieldStruct = objNewBaseStruct.Fields.Add(LBWFieldType.LBW_LOGICAL);
					break;
				case "char":
					objFieldStruct = objNewBaseStruct.Fields.Add(LBWFieldType.LBW_TEXT);
					objFieldStruct.Length = 1;
					break;
				case "string":
					objFieldStruct = objNewBaseStruct.Fields.Add(LBWFieldType.LBW_TEXT);
					objFieldStruct.Length = Convert.ToInt32(objAttr.Size);
					break;
				case "image":
					objFieldStruct = objNewBaseStruct.Fields.Add(LBWFieldType.LBW_IMAGE);
					break;
				case "url":
					objFieldStruct = objNewBaseStruct.Fields.Add(LBWFieldType.LBW_URL);
					break;
				case "blob":
				case "document":
					objFieldStruct = objNewBaseStruct.Fields.Add(LBWFieldType.LBW_FILE);
					break;

			}
			//atribui o índice
			
			objFieldStruct.index = LBWIndexType.LBW_WITHOUT_INDEX;
			if(objAttr.UseIndex)
			{
				switch(objFieldStruct.Type)
				{
					case LBWFieldType.LBW_NUMERIC:
					case LBWFieldType.LBW_TEXT:
					case LBWFieldType.LBW_LOGICAL:
					case LBWFieldType.LBW_URL:
					case LBWFieldType.LBW_FLOAT:
						objFieldStruct.index = objFieldStruct.index | LBCOMLib.LBWIndexType.LBW_ALPHA_INDEX; 
						break;
					case LBWFieldType.LBW_DATE:
						objFieldStruct.index = objFieldStruct.index | LBCOMLib.LBWIndexType.LBW_DATE; 
						break;
					case LBWFieldType.LBW_TIME:
						objFieldStruct.index = objFieldStruct.index |  LBCOMLib.LBWIndexType.LBW_TIME; 
						break;
				}
			}
			// Keyword indexing also turns on stemming and the stop list, for text, file and URL
			// fields only.
			if(objAttr.UseTextualIndex)
			{
				switch(objFieldStruct.Type)
				{
					case LBWFieldType.LBW_TEXT:
					case LBWFieldType.LBW_FILE:
					case LBWFieldType.LBW_URL:
						objFieldStruct.index = objFieldStruct.index | LBCOMLib.LBWIndexType.LBW_KEYWORD_INDEX;
						objFieldStruct.index = objFieldStruct.index | LBCOMLib.LBWIndexType.LBW_STEMMING|	LBCOMLib.LBWIndexType.LBW_STOPLIST;
						break;
				}
			}
			//unico
			if(objAttr.UseUniqueIndex && objFieldStruct.Type != LBWFieldType.LBW_LOGICAL && objFieldStruct.Type != LBWFieldType.LBW_FILE && objFieldStruct.Type != LBWFieldType.LBW_IMAGE)
			{
				// A unique index also requires a value, through the same validation formula that
				// NotNull sets.
				objFieldStruct.index = objFieldStruct.index | LBCOMLib.LBWIndexType.LBW_UNIQUE_INDEX;
				objFieldStruct.ValidationFormula = "NOT ISEMPTY(" + objAttr.Name + ")";
			}
			//sound index
			if(objAttr.UseSoundIndex)
				objFieldStruct.index = objFieldStruct.index | LBCOMLib.LBWIndexType.LBW_SOUNDS_LIKE_INDEX;

			//validações
			if(objAttr.NotNull)
				objFieldStruct.ValidationFormula = "NOT ISEMPTY(" + objAttr.Name + ")";
			else
			{
				// A null index is added only when the field may be empty.
				if(objAttr.UseNullIndex)
					objFieldStruct.index = objFieldStruct.index |  LBCOMLib.LBWIndexType.LBW_NULL_INDEX;
			}

			//grupamento multivalorado
			if(objAttr.IsSet)
			{
				objFieldStruct.IsMultiValued = 1;
				objFieldStruct.Group = iGroup;
			}

			if(objAttr.Description == "")
				objFieldStruct.Description = objAttr.Name + " member";
			else
				objFieldStruct.Description = objAttr.Description;
			objFieldStruct.Name = objAttr.Name;
			// Taken from the field count after the add, so the third field added gets Id 3. When a
			// base is updated, ModifyBaseStruct replaces these ids.
			objFieldStruct.Id = objNewBaseStruct.Fields.Count;
		}

		/// <summary>
		/// Creates the container that Dispose later disposes.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

	}
}
