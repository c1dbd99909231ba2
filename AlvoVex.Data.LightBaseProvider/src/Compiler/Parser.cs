namespace AlvoVex.Data.LightBaseProvider.Compiler
{
	using System;
	using System.Collections;
	using System.Collections.Specialized;

	/// <summary>
	/// Compila os comandos (separados por ";") nos comandos de Compiler; palavras-chave em
	/// qualquer caixa:
	///   select [top N | first | last | count] * | campo, grupo.campo, ... from EXTENT[.membro]
	///          [where COND] [order by campo [asc|desc], ...]
	///          (extents especiais: extents, servers, users, BASE.reports)
	///   insert into EXTENT[.membro] [(]campo, ...[)] values (VALOR, ...) [parent COND]
	///   update EXTENT set campo = VALOR, campo[n] = VALOR, grupo[n].campo = VALOR, ... [where COND]
	///   delete from EXTENT[.membro[n]] [where COND]
	///   class NOME [extends PAI] [extent EXTENT ["descrição"]] ["descrição"] { ATRIBUTO ... }
	///      ATRIBUTO: [set] TIPO[(tamanho)] nome ["descrição"] [index] [textindex] [nullindex]
	///                [soundindex] [unique] [notnull];
	///              | struct nome ["descrição"] { ATRIBUTO ... }
	///      TIPO: string char short long autoincrement float double boolean date time image url
	///            blob document
	///   new CLASSE { campo = VALOR, ... }
	///   drop class NOME
	/// COND: campo OP VALOR, com and, or e parênteses; OP: = != &lt;&gt; &lt; &gt; &lt;= &gt;=.
	/// VALOR: número, "texto" ou 'texto', true, false, null, @parâmetro, (VALOR, ...) e, dentro
	/// de uma lista, campo = VALOR. Cada @parâmetro novo é criado na coleção de parâmetros.
	/// O estado é por thread.
	/// </summary>
	internal class Parser
	{
		[ThreadStatic]
		private static Token t;
		[ThreadStatic]
		private static Token la;
		[ThreadStatic]
		private static CompiledCommandCollection objCode;
		[ThreadStatic]
		private static LightBaseParameterCollection objParams;

		private static readonly string[] sDataTypes = {"string", "char", "short", "long", "autoincrement", "float", "double",
			"boolean", "date", "time", "image", "url", "blob", "document"};
		private static readonly string[] sOperators = {"=", "!=", "<>", "<", ">", "<=", ">="};

		private class SyntaxError : Exception
		{
		}

		public static void Parse(CompiledCommandCollection objCompiledCode, LightBaseParameterCollection objParameters)
		{
			objCode = objCompiledCode;
			objParams = objParameters;
			la = Scanner.Scan();
			try
			{
				Statement();
				while(Accept(";"))
				{
					if(la.kind != Token.EOF)
						Statement();
				}
				if(la.kind != Token.EOF)
					Error("\";\" expected");
			}
			catch(SyntaxError)
			{
				// O erro já está em Errors.
			}
		}

		#region Comandos
		private static void Statement()
		{
			if(Accept("select"))
				Select();
			else if(Accept("insert"))
				Insert();
			else if(Accept("update"))
				Update();
			else if(Accept("delete"))
				Delete();
			else if(Accept("class"))
				Class();
			else if(Accept("new"))
				NewObject();
			else if(Accept("drop"))
			{
				Expect("class");
				DeleteObjectCommand objCmd = new DeleteObjectCommand();
				objCmd.ObjectName = Ident();
				objCode.Add(objCmd);
			}
			else
				Error("command expected");
		}

		private static void Select()
		{
			SelectCommand objCmd = new SelectCommand();
			if(Accept("top"))
				objCmd.Params = "top " + Number();
			else if(Accept("first") || Accept("last") || Accept("count"))
				objCmd.Params = t.val.ToLower();
			if(!Accept("*"))
			{
				objCmd.View = new StringCollection();
				do
					objCmd.View.Add(FieldName());
				while(Accept(","));
			}
			Expect("from");
			string sExtent = FieldName();
			objCmd.Extents.Add(sExtent, sExtent);
			if(Accept("where"))
				Where(objCmd.WhereParams);
			if(Accept("order"))
			{
				Expect("by");
				do
				{
					string sField = FieldName();
					if(Accept("desc"))
						objCmd.OrderByCommand += sField + "<";
					else
					{
						Accept("asc");
						objCmd.OrderByCommand += sField + ">";
					}
				}
				while(Accept(","));
			}
			objCode.Add(objCmd);
		}

		private static void Insert()
		{
			InsertCommand objCmd = new InsertCommand();
			Expect("into");
			objCmd.ObjectName = Ident();
			if(Accept("."))
				objCmd.FieldsList.Add(Ident());
			if(!Is("values"))
			{
				bool bParenthesis = Accept("(");
				do
					objCmd.FieldsList.Add(FieldName());
				while(Accept(","));
				if(bParenthesis)
					Expect(")");
			}
			Expect("values");
			objCmd.ValuesList = List();
			if(Accept("parent"))
				Where(objCmd.ParentParams);
			objCode.Add(objCmd);
		}

		private static void Update()
		{
			UpdateCommand objCmd = new UpdateCommand();
			objCmd.ObjectName = Ident();
			Expect("set");
			do
			{
				string sField = Ident();
				if(Accept("["))
				{
					sField += "[" + Number() + "]";
					Expect("]");
				}
				if(Accept("."))
					sField += "." + Ident();
				Expect("=");
				objCmd.FieldsList.Add(sField);
				objCmd.ValuesList.Add(Element());
			}
			while(Accept(","));
			if(Accept("where"))
				Where(objCmd.WhereParams);
			objCode.Add(objCmd);
		}

		private static void Delete()
		{
			DeleteCommand objCmd = new DeleteCommand();
			Expect("from");
			objCmd.ObjectName = Ident();
			if(Accept("."))
			{
				objCmd.ObjectName += "." + Ident();
				if(Accept("["))
				{
					objCmd.ObjectName += "[" + Number() + "]";
					Expect("]");
				}
			}
			if(Accept("where"))
				Where(objCmd.WhereParams);
			objCode.Add(objCmd);
		}

		private static void Class()
		{
			ClassCommand objCmd = new ClassCommand();
			objCmd.ObjectName = Ident();
			if(Accept("extends"))
				objCmd.Extends = Ident();
			if(Accept("extent"))
			{
				objCmd.ExtentName = Ident();
				if(la.kind == Token.String)
					objCmd.ExtentDescription = Text();
			}
			if(la.kind == Token.String)
				objCmd.Description = Text();
			Attributes(objCmd.Attributes);
			objCode.Add(objCmd);
		}

		private static void Attributes(AttributeMetaDataCollection objAttributes)
		{
			Expect("{");
			while(!Accept("}"))
			{
				AttributeMetaData objAtt = new AttributeMetaData();
				if(Accept("struct"))
				{
					objAtt.DataType = "struct";
					objAtt.IsStruct = true;
					objAtt.Name = Ident();
					if(la.kind == Token.String)
						objAtt.Description = Text();
					Attributes(objAtt.Attributes);
					Accept(";");
				}
				else
				{
					objAtt.IsSet = Accept("set");
					if(la.kind != Token.Ident || Array.IndexOf(sDataTypes, la.val.ToLower()) == -1)
						Error("data type expected");
					objAtt.DataType = Ident().ToLower();
					if(Accept("("))
					{
						objAtt.Size = Number();
						Expect(")");
					}
					objAtt.Name = Ident();
					if(la.kind == Token.String)
						objAtt.Description = Text();
					while(!Accept(";"))
					{
						if(Accept("index"))
							objAtt.UseIndex = true;
						else if(Accept("textindex"))
							objAtt.UseTextualIndex = true;
						else if(Accept("nullindex"))
							objAtt.UseNullIndex = true;
						else if(Accept("soundindex"))
							objAtt.UseSoundIndex = true;
						else if(Accept("unique"))
							objAtt.UseUniqueIndex = true;
						else if(Accept("notnull"))
							objAtt.NotNull = true;
						else
							Error("\";\" expected");
					}
				}
				if(objAttributes.Add(objAtt) == -1)
					Error("duplicate attribute " + objAtt.Name);
			}
		}

		private static void NewObject()
		{
			NewObjectCommand objCmd = new NewObjectCommand();
			objCmd.ObjectName = Ident();
			Expect("{");
			if(!Is("}"))
			{
				do
				{
					string sField = Ident();
					Expect("=");
					objCmd.Values[sField] = Element();
				}
				while(Accept(","));
			}
			Expect("}");
			objCode.Add(objCmd);
		}
		#endregion

		#region Condições e valores
		/// <summary>
		/// Monta a lista que LightBaseCommand traduz para a LightBase: ExprOperand, "E", "OU", "(" e
		/// ")". Diferente (!= ou &lt;&gt;) vira o operador "NAO ".
		/// </summary>
		private static void Where(ArrayList objWhere)
		{
			Condition(objWhere);
			while(Is("and") || Is("or"))
			{
				Get();
				objWhere.Add(t.val.ToLower() == "and" ? "E" : "OU");
				Condition(objWhere);
			}
		}

		private static void Condition(ArrayList objWhere)
		{
			if(Accept("("))
			{
				objWhere.Add("(");
				Where(objWhere);
				Expect(")");
				objWhere.Add(")");
				return;
			}
			ExprOperand objOperand = new ExprOperand();
			objOperand.Field = FieldName();
			if(la.kind != Token.Symbol || Array.IndexOf(sOperators, la.val) == -1)
				Error("comparison operator expected");
			Get();
			objOperand.Operator = (t.val == "!=" || t.val == "<>") ? "NAO " : t.val;
			objOperand.Value = Value();
			objWhere.Add(objOperand);
		}

		private static ArrayList List()
		{
			ArrayList objList = new ArrayList();
			Expect("(");
			if(!Is(")"))
			{
				do
					objList.Add(Element());
				while(Accept(","));
			}
			Expect(")");
			return objList;
		}

		/// <summary>
		/// Um valor, uma lista de valores ou, numa lista, campo = valor.
		/// </summary>
		private static object Element()
		{
			if(Is("("))
				return List();
			if(la.kind == Token.Ident && !Is("null") && !Is("true") && !Is("false"))
			{
				string sField = Ident();
				Expect("=");
				return new CollectionValue(sField, Element());
			}
			return Value();
		}

		/// <summary>
		/// Valores são guardados como texto; null, true e false em minúsculas e parâmetros como
		/// "@nome".
		/// </summary>
		private static string Value()
		{
			if(la.kind == Token.String || la.kind == Token.Number)
			{
				Get();
				return t.val;
			}
			if(la.kind == Token.Param)
			{
				Get();
				string sName = t.val.TrimStart('@');
				if(!objParams.Contains(sName))
					objParams.Add(sName, DBNull.Value);
				return "@" + sName;
			}
			if(Is("null") || Is("true") || Is("false"))
			{
				Get();
				return t.val.ToLower();
			}
			Error("value expected");
			return null;
		}
		#endregion

		#region Tokens
		private static void Get()
		{
			t = la;
			la = Scanner.Scan();
		}

		private static bool Is(string sWord)
		{
			return (la.kind == Token.Ident || la.kind == Token.Symbol) && string.Compare(la.val, sWord, true) == 0;
		}

		private static bool Accept(string sWord)
		{
			if(!Is(sWord))
				return false;
			Get();
			return true;
		}

		private static void Expect(string sWord)
		{
			if(!Accept(sWord))
				Error("\"" + sWord + "\" expected");
		}

		private static string Ident()
		{
			if(la.kind != Token.Ident)
				Error("identifier expected");
			Get();
			return t.val;
		}

		/// <summary>
		/// nome ou grupo.campo
		/// </summary>
		private static string FieldName()
		{
			string sName = Ident();
			if(Accept("."))
				sName += "." + Ident();
			return sName;
		}

		private static string Number()
		{
			if(la.kind != Token.Number)
				Error("number expected");
			Get();
			return t.val;
		}

		private static string Text()
		{
			Get();
			return t.val;
		}

		private static void Error(string sMessage)
		{
			Errors.SynErr(la.line, la.col, sMessage);
			throw new SyntaxError();
		}
		#endregion
	}
}
