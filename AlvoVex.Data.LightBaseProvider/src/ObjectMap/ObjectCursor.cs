namespace AlvoVex.Data.LightBaseProvider.ObjectMap
{
	using System;
	using System.Collections.Specialized;
	using System.Data;
    using System.Globalization;

	/// <summary>
	/// Wraps one LightBase base and the view that was active when the cursor was built. Every
	/// record operation goes through GetBase so that this view is restored first, because another
	/// cursor on the same base may have switched views.
	/// </summary>
	internal class ObjectCursor 
	{
		#region Members
		protected LBCOMLib.LBCOM_Base objBase;
		protected string sViewName;
		protected AttributeCollection objMembers;
		protected bool bEof;
		private int iCount;	
		private StringCollection objReports = null;
		protected string sSortExpression = "";
		#endregion

		#region Constructors
		public ObjectCursor(LBCOMLib.LBCOM_Base objBase)
		{
			Initialize(objBase);
			
			// Monta a estrutura do objeto:
			CreateObjectStructure(null);
		}

		public ObjectCursor(LBCOMLib.LBCOM_Base objBase, StringCollection objView)
		{
			Initialize(objBase);
			
			// Monta a estrutura do objeto:
			CreateObjectStructure(objView);
		}
		#endregion

		#region Public
		public string SortExpression
		{
			get
			{
				return sSortExpression;
			}
			set
			{
				sSortExpression = value;
			}
		}
		public void Order()
		{
			if(sSortExpression != "")
			{				
				// Sorting runs on this cursor's view. On failure the error text and code are
				// copied before Close, because Close drops objBase and they could not be read
				// afterwards.
				if(!GetBase().Sort(sSortExpression))
				{					
					string sError = "LightBase Error: " + objBase.ErrorDescription;
					int iErrorCode = objBase.ErrorCode;
					
					Close();

					throw new LightBaseException(sError, iErrorCode);
				}				
				// The sorted result is stored back under the same view name, so later
				// ActivateMyView calls restore the sorted order rather than the unsorted one.
				objBase.StoreOL(sViewName);
				Sincronize();
			}
		}
		
		/// <summary>
		/// Ativa a visão desse cursor.
		/// </summary>
		private void ActivateMyView()
		{
			if(objBase.ActiveOL != sViewName)
			{
				objBase.RestoreOL(sViewName);
			}
		}

		/// <summary>
		/// Sincroniza o cursor.
		/// </summary>
		private void Sincronize()
		{
			// "NOVIEW" means the base had no active view when the cursor was built. The count and
			// Eof state are then left untouched rather than read from the base.
			if(sViewName != "NOVIEW")
			{
				iCount = GetBase().Records;
				bEof = (iCount == 0);
				objMembers.Sincronize();
			}
		}

		/// <summary>
		/// Descende o objeto base da classe.
		/// </summary>
		/// <param name="objBase"></param>
		private void Initialize(LBCOMLib.LBCOM_Base objBase)
		{
			this.objBase = objBase;
			iCount = 0;
			bEof = true;
			// The view name is captured here and used for the rest of the cursor's life. Changing
			// the active view elsewhere does not retarget this cursor.
			sViewName = objBase.ActiveOL;
			if(sViewName != "NOVIEW")
			{
				iCount = objBase.Records;	
				bEof = false;
			}
				
			objMembers = new AttributeCollection();
		}

		/// <summary>
		/// Destrói o objeto LightBase e libera a memória.
		/// </summary>
		public void Close()
		{
			// Libera memória
			if(objBase != null)
			{
				// Destroy the view:
				try
				{
					// Any failure while disposing the view is swallowed, so Close never throws.
					// After it, objBase is null and every other member that touches the base will
					// fail.
					objBase.DisposeOL(sViewName);
				}
				catch
				{}

				objBase = null;
			}
		}

		public bool Eof
		{
			// Eof is true with no records even if NextObject was never called, so a loop on !Eof
			// does nothing on an empty view.
			get{return iCount <= 0 || bEof;}
		}

		public bool HasRecords
		{
			get
			{
				return (iCount > 0);
			}
		}
		#endregion
			
		public string ExtentName
		{
			get
			{
				return objBase.Name;
			}
		}

		public string Description
		{
			get
			{
				return objBase.Description;
			}
		}

		public bool NextObject()
		{
			if(iCount > 0)
			{
				// NextObject only reports a move when the base moved to a real record. On the last
				// record it sets bEof and returns false, without syncing members.
				bEof = !GetBase().NextRecord();
				if(!bEof)
				{
					Sincronize();
					return true;
				}
			}
			return false;
		}

		public AttributeCollection Members
		{
			get
			{
				return objMembers;
			}
		}
	
		public bool BeginChanges()
		{
			return GetBase().LockRecord();
		}

		private bool UnLock()
		{
			return objBase.ReleaseRecord();		
		}

		/// <summary>
		/// The count is raised only when AppendRecord succeeds. The record is not saved until
		/// SaveObject is called.
		/// </summary>
		public void AddObject()
		{
			if(objBase.AppendRecord())
			{
				// Incrementa o contador:
				iCount ++;
				return;
			}
			throw new LightBaseException(objBase.ErrorDescription, objBase.ErrorCode);
		}
		
		public LBCOMLib.LBCOM_Base GetBase()
		{
			ActivateMyView();
			return objBase;
		}
		
		public void ClearRecord()
		{
			if(!GetBase().ClearRecord())
			{
				throw new LightBaseException(objBase.ErrorDescription, objBase.ErrorCode);
			}			
			Sincronize();
		}
		
		public void DeleteObject()
		{
			// The record must be locked before DeleteRecord. The lock is taken through GetBase, so
			// the cursor's view is also restored first.
			if(!BeginChanges())			
				throw new LightBaseException("Could not start changes in object!");

			if(!objBase.DeleteRecord())				
				throw new LightBaseException(objBase.ErrorDescription, objBase.ErrorCode);
					
			Sincronize();
		}
		
		/// <summary>
		/// Grava o objeto no banco de dados.
		/// </summary>
		public void SaveObject()
		{
			// The record is saved before the lock is released. If SaveRecord fails, the lock taken
			// by BeginChanges is still held.
			if(!objBase.SaveRecord())
			{
				throw new LightBaseException(objBase.ErrorDescription, objBase.ErrorCode);
			}
			if(!UnLock())
			{
				throw new LightBaseException(objBase.ErrorDescription, objBase.ErrorCode);
			}
			
			// Sincroniza:
			Sincronize();
		}

		/// <summary>
		/// Always deletes the current first record until none remain, so the loop ends only when
		/// the view is empty. The local count is what is returned, and the field count drops in
		/// step with it.
		/// </summary>
		public int DeleteAll()
		{
			int iCount = 0;
			while(GetBase().FirstRecord())
			{
				DeleteObject();
				iCount ++;
				this.iCount --;
			}
			return iCount;
		}
		
		public bool RestoreView(string sViewName)
		{
			if(objBase.RestoreOL(sViewName))
			{
				// The restored list is stored under this cursor's view name, as Order does, so
				// Sincronize's ActivateMyView keeps it instead of going back to the old list.
				objBase.StoreOL(this.sViewName);
				Sincronize();
				return true;
			}
			return false;
		}
		
		public bool SaveView(string sViewName)
		{
			return objBase.StoreOL(sViewName);
		}

		public void Rewind()
		{
			if(HasRecords)
			{
				if(!GetBase().FirstRecord())
					throw new LightBaseException(objBase.ErrorDescription, objBase.ErrorCode);
				Sincronize();
			}
		}

		/// <summary>
		/// Indexador do cursor.
		/// </summary>
		public ObjectCursor this[int Record]
		{
			get
			{
				if(Record < 0)
				{
					throw new IndexOutOfRangeException("Index must be 0 or a positive value!");
				}

				// Movimento:
				if(!GetBase().GotoRecord(Record+1))
				{
					throw new System.IndexOutOfRangeException("Error loading record", new LightBaseException(objBase.ErrorDescription, objBase.ErrorCode));
				}
				Sincronize();
				
				// Retorna a ele mesmo:
				return this;
			}
		}

		#region LowLevel methods
		protected void CreateObjectStructure(StringCollection objView)
		{			
			objMembers.Clear();
			// Cria todos os membros do objeto e retorna:
			if(objView != null)
			{
				// Lista de membros..
				LBCOMLib.LBCOM_Field objField;
				foreach(string sMemberName in objView)
				{			
					// A qualified name such as "group.field" is looked up by its field part only.
					if(sMemberName.IndexOf('.') != -1)
					{
						objField = objBase.FieldByName(sMemberName.Split('.')[1]);
					}
					else
					{
						objField = objBase.FieldByName(sMemberName);
					}

					// Encontrou :
					if(objField == null)
					{
						// Assume que é um grupo!
						LBCOMLib.LBCOM_Group objGroup = null;
						// A name that is not a field is treated as a group name. Only the first
						// field found in that group is passed to AddMember, which builds the
						// container for the whole group. A name that is neither a field nor a
						// group throws.
						for(int i=1;i <= objBase.GroupList.Count; i++)
						{
							if(objBase.GroupList.Item(i).Name == sMemberName)
							{
								objGroup = objBase.GroupList.Item(i);
								break;
							}
						}

						if(objGroup != null)
						{
							// Procura o primeiro campo com essa id:
							for(int i=1;i <= objBase.Fields; i++)
							{
								if(objBase.field(i).GroupId == objGroup.Id)
								{
									AddMember(objBase.field(i), null);
									break;
								}
							}							
						}
						else
						{
							throw new System.ComponentModel.InvalidEnumArgumentException("Member not found:" + sMemberName);
						}
					}
					else
					{
						// Cria membro:
						AddMember(objField, objView);
					}
				}
			}
			else
			{
				// Busca TODOS os membros :
				for(int i=1;i <= objBase.Fields;i++)
				{
					AddMember(objBase.field(i),null);
				}
			}
		}

		private void AddMember(LBCOMLib.LBCOM_Field objField, StringCollection objView)
		{
			// Verifica se é um grupo:
			if(objField.GroupId == 0)
			{
				// Campo simples.
				objMembers.Add(new AttributeMember(objField, objBase));
			}
			else
			{
				// Descobre o container deste grupo:
				int i=1;
				LBCOMLib.LBCOM_Group objGroup = null;
				// Scans the group list from position 1 until the group id matches. This assumes
				// the field's group is present in the list, because the loop has no upper bound.
				do
				{
					objGroup = objBase.GroupList.Item(i);
					i ++;
				}
				while(objGroup.Id != objField.GroupId);
				
				// Grupo deste campo.
				if (objGroup.Name != "")
				{
					// Verifica se ele ja tem o container criado:
					if(!objMembers.Contains(objGroup.Name))
					{
						// Cria o grupo:
						ComplexCollectionMember objCol = null;
						if(objView == null)
						{
							objCol = new ComplexCollectionMember(objGroup, objBase);
						}
						else
						{
							objCol = new ComplexCollectionMember(objBase, objGroup, objView);
						}
							
						// Adiciona na coleção:
						objMembers.Add(objCol);
					}
				}
				else
				{
					CollectionMember objCol = new CollectionMember(objField, objBase);
					objMembers.Add(objCol);
				}
			}
		}

		public int Count
		{
			get
			{
				return iCount;
			}
		}
		public string AddKeyMember()
		{
			// Verifica se tem OID.
			LBCOMLib.LBCOM_Field objField = objBase.FieldByName("OID");
			// A top-level, autonumbered "OID" field is preferred as the key. Otherwise the first
			// top-level autonumbered field is used. An empty string means no key was added.
			if(objField != null &&
				objField.GroupId == 0 &&
				objField.IsAutoNumbered)
			{
				AddMember(objField, null);
				return objField.Alias;
			}

			// Busca nos outros membros
			for(int i=1;i <= objBase.FieldList.Count;i++)
			{
				objField = objBase.field(i);
				if(objField.GroupId == 0 && objField.IsAutoNumbered)
				{
					AddMember(objField, null);
					return objField.Alias;
				}
			}
			return "";			
		}
		
		/// <summary>
		/// Retorna o campo chave da view.
		/// </summary>
		public string KeyMember
		{
			get
			{
				// Verifica se possui um campo OID
				if(objBase.FieldByName("OID") != null)
				{
					return "OID";
				}

				// Procura um campo autonumerado ou único.
				foreach(IObjectMember objMember in this.Members)
				{
					if(objMember.Type == eMemberType.mtAttribute)
					{
						if(((AttributeMember) objMember).IsAutoNumbered || ((AttributeMember) objMember).IsUnique)
						{
							return objMember.Name;
						}
					}
				}
				return "";
			}
		}

		public void AddMember(string sMemberName)
		{
			LBCOMLib.LBCOM_Field objField = objBase.FieldByName(sMemberName);
			AddMember(objField, null);
		}
		
		public DataSet GetDataSet(int iRows)
		{
			// Cria um dataset
			DataSet objSet = new DataSet();
		
			// Monta o DataSet:			
			FillSchema(objSet, true);
			
			// Começa o loop ---->
			int iRowCount = 0;
			
			// iRows limits the number of parent rows only. The rows of each child table are added
			// in full for every parent row.
			while(!Eof && iRowCount < iRows)
			{				
				// pega a tabela:
				DataTable objTable = objSet.Tables[ExtentName];				
				
				// Monta uma row:
				DataRow objRow = objTable.NewRow();
				
				// Coloca os dados dos atributos na linha:				
				foreach(IObjectMember objMember in this.Members)
				{
					if(objMember.Type == eMemberType.mtAttribute)
					{
						objRow[objMember.Name] = objMember.Value;
					}
				}
				objTable.Rows.Add(objRow);
					
				// Adiciona os valores dos singlesets recursivamente:
				foreach(IObjectMember objMember in this.Members)
				{
					if(objMember.Type == eMemberType.mtSimpleTypeCollection)
					{
						// Pega a tabela correspondente:
						DataTable objSubTable = objSet.Tables[objMember.Name];
						// Itera a coleção:
						for(int i=0;i<((CollectionMember) objMember).Count;i++)
						{
							// Coloca na linha os valores do item corrente:
							DataRow objSubRow = objSubTable.NewRow();
							// Child rows point at the parent's "OID" column. This needs FillSchema
							// to create that column, which is why GetDataSet passes true to
							// include a generated OID.
							objSubRow["_parent"] = objRow["OID"];
							objSubRow["_key"] = i;
							objSubRow[objMember.Name] = ((CollectionMember) objMember)[i];

							objSubTable.Rows.Add(objSubRow);
						}
					}
					// Multiset propriedades:
					if(objMember.Type == eMemberType.mtComplexTypeCollection)
					{
						// Pega a tabela correspondente:
						DataTable objSubTable = objSet.Tables[objMember.Name];
						// Itera a coleção:
						for(int i=0;i<((ComplexCollectionMember) objMember).Count;i++)
						{
							// Coloca na linha os valores do item corrente:
							DataRow objSubRow = objSubTable.NewRow();
							objSubRow["_parent"] = objRow["OID"];
							objSubRow["_key"] = i;

							// Seta o item ativo:
							((ComplexCollectionMember) objMember).ActiveRow = i;

							// Passa por todos os campos da multiset preenchendo:
							foreach(IObjectMember objColMember in ((ComplexCollectionMember)objMember).Members)
							{
								objSubRow[objColMember.Name] = objColMember.Value;
							}

							objSubTable.Rows.Add(objSubRow);
						}
					}
				}

				NextObject();
				iRowCount ++;
			}						
			// Sincroniza o dataset:
			objSet.AcceptChanges();
			return objSet;
		}
		
		public DataTable[] FillSchema(DataSet objDataSet, bool IncludeFalseOID)
		{
			// Primeiro, cria a 'tabela pai' que é o objeto corrente:
			if(!objDataSet.Tables.Contains(this.ExtentName))
			{
				// Cria:
				DataTable objTableObj = new DataTable(this.ExtentName);

				// Adiciona no DS:
				objDataSet.Tables.Add(objTableObj);
				
				// Adiciona o campo OID:
				if(Members.Contains("OID") || IncludeFalseOID)
				{		
					DataColumn objCol = new DataColumn("OID", typeof(System.Int32)) ;
					objCol.Caption = "Object identifier";
					objCol.ReadOnly = true;
					// An OID that the view does not hold is generated by the DataSet itself,
					// counting 1, 2, 3 and so on per row.
					objCol.AutoIncrement = true;
					if(!Members.Contains("OID"))
					{
						// É um OID falso:
						objCol.AutoIncrementSeed = 1;
						objCol.AutoIncrementStep = 1;
					}
					objDataSet.Tables[ExtentName].Columns.Add(objCol);

					objDataSet.Tables[ExtentName].PrimaryKey = new DataColumn[]{objCol};
				}
			}
			
			// Itera nos membros construindo a estrutura:
			foreach(IObjectMember objMember in this.Members)
			{
				// Ignore o campo OID:
				if(objMember.Name != "OID")
				{
					// Se for atributo, cria:
					if(objMember.Type == eMemberType.mtAttribute)
					{											
						// Adiciona uma coluna na tabela:
						if(!objDataSet.Tables[ExtentName].Columns.Contains(objMember.Name))
						{
							DataColumn objCol = new DataColumn(objMember.Name, objMember.DataType) ;	
							objCol.Unique = ((AttributeMember) objMember).IsUnique;
							objCol.ReadOnly = ((AttributeMember) objMember).ReadOnly;
							objCol.Caption = objMember.Description;
							objDataSet.Tables[ExtentName].Columns.Add(objCol);
						}			
					}
					
					// Se for collection, cria a sub tabela:
					if(objMember.Type == eMemberType.mtSimpleTypeCollection || objMember.Type == eMemberType.mtComplexTypeCollection)
					{
						DataTable objColTable = null;
						if(!objDataSet.Tables.Contains(objMember.Name))
						{
							// Cria a tabela correspondente e adiciona ao dataset:
							objColTable = new DataTable(objMember.Name);						
							objDataSet.Tables.Add(objColTable);

							// Adiciona a chave da tabela:
							DataColumn objCol = new DataColumn("_key", typeof(System.Int32));
							objCol.ReadOnly = true;
							objColTable.Columns.Add(objCol);
							
							// Adiciona o parent key da tabela:
							objCol = new DataColumn("_parent", typeof(System.Int32));
							objColTable.Columns.Add(objCol);
					
							// Cria o relacionamento:				
							DataColumn objKey = objDataSet.Tables[ExtentName].Columns["OID"];
							// The relation name is the member name in brackets. The parent column
							// is the OID column, so it must exist before any collection table is
							// related to it.
							objDataSet.Relations.Add("[" + objMember.Name + "]", objKey, objCol);

							// Se for simple-type, adiciona uma coluna na sub-tabela:
							if(objMember.Type == eMemberType.mtSimpleTypeCollection)
							{		
								// Adiciona uma coluna com o MESMO NOME do grupo.
								objCol = new DataColumn(objMember.Name, 
									((CollectionMember) objMember).ItemDataType) ;
								objCol.Unique = ((CollectionMember) objMember).ItemMember.IsUnique;
								objCol.ReadOnly = ((CollectionMember) objMember).ItemMember.ReadOnly;
								objCol.Caption = objMember.Description;
								objColTable.Columns.Add(objCol);
							}

						}
						else
						{
							objColTable = objDataSet.Tables[objMember.Name];
						}

						// Se for multiple-type, chama o construtor para montar o 
						// multireg:
						if(objMember.Type == eMemberType.mtComplexTypeCollection)
						{
							((ComplexCollectionMember) objMember).FillSchema(objColTable, false);
						}
					}
				}
			}

			// The array holds one slot more than there are tables, so its last element stays null.
			DataTable[] objTables = new DataTable[objDataSet.Tables.Count+1];
			objDataSet.Tables.CopyTo(objTables, 0);

			if(Description != "")
			{
				objDataSet.DataSetName = Description;
			}
			else
			{
				objDataSet.DataSetName = ExtentName;
			}

			return objTables;
		}

		public System.Collections.Specialized.StringCollection Reports 
		{
			get
			{
				// Busca a lista de relatórios no LightBase:
				if(objReports == null)
				{
					objReports = new System.Collections.Specialized.StringCollection();
					for(int i=1;i<=objBase.Reports;i++)
					{
						objReports.Add(objBase.get_Report(i));
					}
				}
				return objReports;
			}
		}

		public LBCOMLib.LBCOM_Report LoadReport(string ReportName) 
		{
			// Carrega:
			return objBase.LoadReport(ReportName);
		}
		#endregion
	}

    internal class AttributeCollection : System.Collections.CollectionBase
	{
		public int Add(IObjectMember item)
		{
			return this.List.Add(item);
		}

		public void Insert(int index, IObjectMember item)
		{
			this.List.Insert(index, item);
		}

		public void Remove(IObjectMember item)
		{
			this.List.Remove(item);		
		}

		public bool Contains(IObjectMember item)
		{
			return this.List.Contains(item);			
		}
		
		public int IndexOf(IObjectMember item)
		{
			return this.List.IndexOf(item);
		}

		public void CopyTo(IObjectMember[] array, int index)
		{
			this.List.CopyTo(array, index);
		}
		
		

		public IObjectMember this[int index]
		{
			get
			{
				return (IObjectMember) this.List[index];
			}
		}


		/// <summary>
		/// A name with a dot is resolved as group.member, and only complex collections are
		/// searched. Names without a dot are matched ignoring case, kana type and width in the
		/// current culture. A missing member throws instead of returning null.
		/// </summary>
		public IObjectMember this[string sName]
		{
			get
			{
				// Verifica se o indice é qualificado (nome de grupo.propriedade)
				IObjectMember objFoundMember = null;
				if(sName.IndexOf('.') != -1)
				{
					string[] sParts = sName.Split('.');
					// Procura o grupo indicado:
					IObjectMember objGroupMember = this[sParts[0]];
					if(objGroupMember.Type == eMemberType.mtComplexTypeCollection)
					{
						objFoundMember = ((ComplexCollectionMember) objGroupMember).Members[sParts[1]];
					}
				}
				else
				{
					// Procura o campo:				
					objFoundMember = GetMember(sName);
				}

				// Verifica se encontrou o membro:
				if(objFoundMember == null)
				{
					throw new IndexOutOfRangeException("Could not find specified column in results: " + sName);
				}
				
				// Retorna:
				return objFoundMember;							
			}
		}

		private IObjectMember GetMember(string sName)
		{
			// Procura em todos os itens
			foreach(IObjectMember objMember in this)
			{
				// Verifica se o nome é igual:
				if(System.Globalization.CultureInfo.CurrentCulture.CompareInfo.Compare(sName, objMember.Name, CompareOptions.IgnoreCase | CompareOptions.IgnoreKanaType | CompareOptions.IgnoreWidth) == 0)
				{
					return objMember;
				}
			}
			return null;
		}

		/// <summary>
		/// This check catches the lookup exception and returns false, so any failure inside the
		/// indexer also reads as "not found".
		/// </summary>
		public bool Contains(string MemberName)
		{
			try
			{
				if(this[MemberName] != null)
				{
					return true;
				}
				return false;
			}
			catch
			{
				return false;
			}
		}


		internal void SetDefaultRow(int iRow)
		{
			// Itera nos membros chamando o método para cada um:
			foreach(IObjectMember objMember in this)
			{
				if(objMember.Type == eMemberType.mtComplexTypeMember)
				{
					((ComplexCollectionItem) objMember).SetDefaultRow(iRow);
				}
			}
		}

		internal void Sincronize()
		{
			// Itera nos membros.
			foreach(IObjectMember objMember in this)
			{
				objMember.Sincronize();
			}
		}

		
	}
}
