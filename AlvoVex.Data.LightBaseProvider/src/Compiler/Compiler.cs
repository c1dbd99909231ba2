namespace AlvoVex.Data.LightBaseProvider.Compiler
{
	using System;
	using System.Collections.Specialized;
	using System.IO;
	using System.Text;

	/// <summary>
	/// The error list, scanner and parser keep their state per thread, so compilations running at
	/// the same time (web requests) do not mix their errors and input.
	/// </summary>
	internal class Compiler
	{
		private CompiledCommandCollection objCode;

		internal Compiler()
		{
			// Cria a coleção de comandos compilados:
			objCode = new CompiledCommandCollection();
		}
		
		internal bool Compile(string sCommand, LightBaseParameterCollection objParams)
		{
			// Converte o comando para um stream:
			MemoryStream objStream = new MemoryStream(Encoding.Default.GetBytes(sCommand + '\n'));
			
			// Inicia o scanner:
			Errors.Init();
			Scanner.Init(objStream);

			// Limpa o código:
			objCode.Clear();

			// Inicia o compilador:
			Parser.Parse(objCode, objParams);

			// Fecha o stream:
			objStream.Close();
			// Success means the parser recorded no errors. objCode may still hold partly compiled
			// commands when this returns false.
			return Errors.count == 0;
		}
		
		internal StringCollection ErrorList 
		{
			get
			{
				return Errors.ErrorList;
			}
		}

		internal CompiledCommandCollection CompiledCode
		{
			get
			{
				return objCode;
			}
		}

	}

	/**************************************************************/

	/// <summary>
	/// Modela um operador de expressão associando um campo ao valor passado.
	/// </summary>
	internal class ExprOperand
	{
		public string Field = "";
		public string Operator = "";
		public object Value = "";

		public string ToLbw()
		{
			// Retira o grupo caso exista:
			string s = Field;
			// Only the field part of a "group.field" name is kept, because the search expression
			// names fields alone.
			if(s.IndexOf('.') != -1)
			{
				s = s.Split('.')[1];
			}

			// Converte o valor para uma expressão correta:
			string sValue = "";
			// DBNull, an empty string and any casing of "null" all become "!". The comparison
			// operator is still placed before it.
			if(Value == DBNull.Value || (Value.ToString() == "" || Value.ToString().ToLower() == "null"))
			{
				// Escapa o valor:
				sValue = "!";
			}
			else
			{
				if(Value is DateTime)
				{
					// Depende do locale:
					sValue = ((DateTime)Value).ToString("dd/MM/yyyy");
				}
				else if (Value is string)
				{
					if((string) Value == "false")
					{
						sValue = "0";
					}
					else if ((string) Value == "true")
					{
						sValue = "1";
					}
					else
					{
						sValue = Value.ToString();
					}
				}
				else if (Value is double || Value is float)
				{
					// Garante que o BD vai gostar dessa conversão:
					sValue = Value.ToString();
					// A decimal comma from the current culture is turned into a point. For
					// example, "3,5" in a comma culture becomes "3.5".
					sValue = sValue.Replace(',','.');
				}
				else
				{
					sValue = Value.ToString();
				}

				// Verifica se tem espaço em branco - se tiver, ajuda a LBCOM colocando aspas para
				// delimitar a expressão:
				if(sValue.IndexOf(" ") != -1)
				{
					sValue = "\"" + sValue + "\"";
				}
			}
			
			// Coloca a expressão montada:
			if(this.Operator != "=")
			{
				return this.Operator + sValue + "[" + s + "]";
			}
			else
			{
				return sValue + "[" + s + "]";
			}
		}
	}

	/// <summary>
	/// Modela o comando de criação de classe a ser executado.
	/// </summary>
	internal class ClassCommand : iCompiledCommand
	{
		public string Description = ""; // Descrição do objeto (Class)
		public string ExtentDescription = ""; // Descrição da extensão do objeto (<ClassName>Set)
		public string ExtentName = ""; // Nome da extensão do objeto (<ClassName>Set)

		private AttributeMetaDataCollection m_objAttributes = new AttributeMetaDataCollection();
		private string m_sClassName;
		public string Extends = "";
		#region Properties
		public AttributeMetaDataCollection Attributes
		{
			get
			{
				return m_objAttributes;
			}
			set
			{
				m_objAttributes = value;
			}
		}

		public string ObjectName
		{
			get
			{
				return m_sClassName;
			}
			set
			{
				m_sClassName = value;
			}
		}

		public eCommandType Type
		{
			get
			{
				return eCommandType.cmdCreateClass;
			}
		}
		#endregion

		public override string ToString() 
		{
			return "class " + m_sClassName;
		}
	}

	internal class AttributeMetaData
	{
		public string Name;
		public string Description = "";
		public string DataType;
		public string Size = "255";
		public bool	  IsSet = false;
		public bool   IsStruct = false;

		public bool   UseIndex = false;
		public bool	  UseTextualIndex = false;
		public bool	  UseNullIndex = false;
		public bool	  UseSoundIndex = false;
		public bool	  UseUniqueIndex = false;
		public bool	  NotNull = false;

		public AttributeMetaDataCollection Attributes = new AttributeMetaDataCollection();

		public string ToXml()
		{
			// Monta a string:
			string sXml = "<attribute><name>" + System.Security.SecurityElement.Escape(this.Name) + "</name><description>" + System.Security.SecurityElement.Escape(this.Description) + "</description>";
			
			// Adiciona o datatype:
			sXml += "<datatype>" + this.DataType + "</datatype>";
			
			// Caso seja string, adiciona o tamanho:
			if(this.DataType == "string")
			{
				sXml += "<length>" + this.Size + "</length>";
			}

			// Verifica se tem o IsSet:
			if(this.IsSet)
			{
				sXml += "<isset>" + this.IsSet.ToString() + "</isset>";
			}

			// Verifica se o NotNull = true:
			if(this.NotNull)
			{
				sXml += "<notnull>" + this.NotNull.ToString() + "</notnull>";
			}
			
			// Verifica se é nullindex:
			if(this.UseNullIndex)
			{
				sXml += "<nullindex>" + this.UseNullIndex.ToString() + "</nullindex>";
			}

			// Verifica se é soundindex:
			if(this.UseSoundIndex)
			{
				sXml += "<soundindex>" + this.UseSoundIndex.ToString() + "</soundindex>";
			}

			// Verifica se é textualindex:
			if(this.UseTextualIndex)
			{
				sXml += "<textualindex>" + this.UseTextualIndex.ToString() + "</textualindex>";
			}

			// Verifica se é uniqueindex:
			if(this.UseUniqueIndex)
			{
				sXml += "<uniqueindex>" + this.UseUniqueIndex.ToString() + "</uniqueindex>";
			}

			// Verifica se é index:
			if(this.UseIndex)
			{
				sXml += "<index>" + this.UseIndex.ToString() + "</index>";
			}

			// Caso possua subatributos, monta também as tags:
			if(this.Attributes.Count > 0)
			{
				sXml += "<attributes>";
				foreach(AttributeMetaData objAtt in this.Attributes)
				{
					// Remove qualquer IsSet de 1nivel
					objAtt.IsSet = false;
					sXml += objAtt.ToXml();
				}
				sXml += "</attributes>";
			}

			sXml += "</attribute>";
			return sXml;

		}

		public void LoadXml(System.Xml.XmlNode objNode)
		{
			// Preenche as propriedades:
			FillAttribute(objNode, this);
			
			// Se for struct, itera nos atributos preenchendo:
			if(this.DataType == "struct")
			{
				// A struct must have an "attributes" element, or this line throws. Sub-attributes
				// are filled one level deep only.
				foreach(System.Xml.XmlNode objSubNode in objNode["attributes"].ChildNodes)
				{
					AttributeMetaData objAtt = new AttributeMetaData();
					FillAttribute(objSubNode, objAtt);
					this.Attributes.Add(objAtt);
				}
			}
		}

		private static void FillAttribute(System.Xml.XmlNode objNode, AttributeMetaData objAttribute)
		{
			objAttribute.Name = objNode["name"].InnerText;
			objAttribute.Description = objNode["description"].InnerText;
			objAttribute.DataType = objNode["datatype"].InnerText;
			objAttribute.IsStruct = objAttribute.DataType == "struct";
			if(objNode["length"] != null)
			{
				objAttribute.Size = objNode["length"].InnerText;
			}
			if(objNode["isset"] != null)
			{
				objAttribute.IsSet = true;
			}
			if(objNode["notnull"] != null)
			{
				objAttribute.NotNull = true;
			}
			if(objNode["nullindex"] != null)
			{
				objAttribute.UseNullIndex = true;
			}
			if(objNode["soundindex"] != null)
			{
				objAttribute.UseSoundIndex = true;
			}
			if(objNode["textualindex"] != null)
			{
				objAttribute.UseTextualIndex = true;
			}
			if(objNode["uniqueindex"] != null)
			{
				objAttribute.UseUniqueIndex = true;
			}
			if(objNode["index"] != null)
			{
				objAttribute.UseIndex = true;
			}
		}
	}
	#region AttributesCollection
	internal class AttributeMetaDataCollection : System.Collections.CollectionBase
	{
		public override string ToString()
		{
			string sRet = "";
			foreach(AttributeMetaData objAtt in this)
			{
				sRet += "; " + objAtt.ToString();
			}

			return sRet;
		}

		public AttributeMetaData this[int index]
		{
			get
			{
				return (AttributeMetaData) List[index];
			}
			set
			{
				List[index] = value;
			}
		}


		public int Add(AttributeMetaData value)
		{
			// Add rejects a duplicate by returning -1 instead of the index. A name counts as a
			// duplicate if it matches a top-level name, or the name of any sub-attribute, in this
			// collection or in the struct being added.
			if(Contains(value))
			{
				// Já existe:
				return -1;
			}
			return List.Add(value);
		}

		public int IndexOf(AttributeMetaData value)
		{
			return List.IndexOf(value);
		}

		public void Insert(int index, AttributeMetaData value)
		{
			List.Insert(index, value);
		}

		public void Remove(AttributeMetaData value)
		{
			List.Remove(value);
		}

		public AttributeMetaData GetAttributeByName(string sName)
		{
			foreach(AttributeMetaData objAtt in this)
			{
				if(System.Globalization.CultureInfo.CurrentCulture.CompareInfo.Compare(sName, objAtt.Name, System.Globalization.CompareOptions.IgnoreCase | System.Globalization.CompareOptions.IgnoreKanaType | System.Globalization.CompareOptions.IgnoreWidth) == 0)
				{
					return objAtt;
				}
			}
			return null;
		}

		public bool Contains(AttributeMetaData value)
		{
			// Check root level:
			if(Contains(value.Name))
			{
				return true;
			}

			// Check if value is a complex type:
			foreach(AttributeMetaData objAttr in value.Attributes)
			{
				// Check complex inner types:
				if(Contains(objAttr.Name))
				{
					return true;
				}
			}

			// Not found:
			return false;
		}

		public bool Contains(string sName)
		{
			// Itera em todos os atributos:
			foreach(AttributeMetaData objAtt in this)
			{
				// Verifica se é o mesmo nome este atributo:
				if(System.Globalization.CultureInfo.CurrentCulture.CompareInfo.Compare(sName, objAtt.Name, System.Globalization.CompareOptions.IgnoreCase | System.Globalization.CompareOptions.IgnoreKanaType | System.Globalization.CompareOptions.IgnoreWidth) == 0)
				{
					return true;
				}
				// Itera nos atributos deste atributo:
				foreach(AttributeMetaData objSubAtt in objAtt.Attributes)
				{
					// Verifica:
					if(System.Globalization.CultureInfo.CurrentCulture.CompareInfo.Compare(sName, objSubAtt.Name, System.Globalization.CompareOptions.IgnoreCase | System.Globalization.CompareOptions.IgnoreKanaType | System.Globalization.CompareOptions.IgnoreWidth) == 0)
					{
						return true;
					}
				}
			}

			// Não encontrado:
			return false;

		}
	}
	#endregion

	#region CompiledCommandCollection
	internal class CompiledCommandCollection : System.Collections.CollectionBase
	{
		public override string ToString()
		{
			string sRet = "";
			foreach(iCompiledCommand objCmd in this)
			{
				sRet += "; " + objCmd.ToString();
			}

			return sRet;
		}

		public iCompiledCommand this[int index]
		{
			get
			{
				return (iCompiledCommand) List[index];
			}
			set
			{
				List[index] = value;
			}
		}


		public int Add(iCompiledCommand value)
		{
			return List.Add(value);
		}

		public int IndexOf(iCompiledCommand value)
		{
			return List.IndexOf(value);
		}

		public void Insert(int index, iCompiledCommand value)
		{
			List.Insert(index, value);
		}

		public void Remove(iCompiledCommand value)
		{
			List.Remove(value);
		}

		public bool Contains(iCompiledCommand value)
		{
			return List.Contains(value);
		}
	}
	#endregion
}
