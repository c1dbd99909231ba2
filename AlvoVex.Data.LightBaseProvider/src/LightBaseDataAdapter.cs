using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using AlvoVex.Data.LightBaseProvider.Compiler;
using AlvoVex.Data.LightBaseProvider.ObjectMap;

namespace AlvoVex.Data.LightBaseProvider
{
	/// <summary>
	/// Summary description for LightBaseDataAdapter.
	/// </summary>
	[ToolboxBitmapAttribute(typeof(LightBaseDataAdapter))]
	public sealed class LightBaseDataAdapter: Component, IDbDataAdapter
	{
		#region Initialization
		private LightBaseCommand			objSelectCommand;
		private LightBaseCommand			objInsertCommand;
		private LightBaseCommand			objUpdateCommand;
		private LightBaseCommand			objDeleteCommand;
        private LightBaseDataReader			objReader = null;
		private string					sKeyColumn ="";
		//connection
		private LightBaseConnection		objConnection = null;
		private string					sStartTag = "<b>";
		private string					sEndTag="</b>";
		private bool					bUseHighLight = false;
		private Container				components = null;


		/// <summary>
		/// Initialize later replaces objConnection with the select command's own connection.
		/// </summary>
		public LightBaseDataAdapter(string sSelectCommand, LightBaseConnection Conn)
		{
			InitializeComponent();
			objConnection =Conn;
			SelectCommand = new LightBaseCommand(sSelectCommand,Conn);
		}

		public LightBaseDataAdapter(System.ComponentModel.IContainer container)
		{
			///<summary>
			/// Required for Windows.Forms Class Composition Designer support
			///</summary>
			container.Add(this);
			InitializeComponent();
        }

        public LightBaseDataAdapter()
        {
            InitializeComponent();
        }

		/// <summary>
		/// The reader is closed whether or not disposing is true, so finalization also closes an
		/// open result.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			if (objReader != null)
				objReader.Close();
			base.Dispose( disposing );
		}
		#endregion


		#region IDbAdapter members
		/// <summary>
		/// Fills the received dataSet with valeure from objSelectCommand
		/// </summary>
		/// <param name="objDataSet"></param>
		/// <returns>Number of rows affected</returns>
		public int Fill(DataSet objDataSet)
		{
			//initialize if needed
			if ( objReader == null )
			{
				// Executes the select and, when no KeyColumn was given, asks the reader for one.
				Initialize();
			}
            // View results skip the key-based merge: the whole result is merged at once, and the
            // count is of the dataset's first table, including any rows it already held. The
            // reader is dropped, as below, so the next Fill runs the select again.
            if (objReader is LightBaseViewDataReader)
            {
                objDataSet.Merge(((LightBaseViewDataReader)objReader).ViewData);
                objReader.Close();
                objReader = null;
                // return the result set as table
                return objDataSet.Tables[0].Rows.Count;
            }
			//verify weather key column has been set
			if ( objDataSet.Tables.Count > 0  && sKeyColumn =="")
			{
				// An existing table can only be merged by key, so a key is required; an empty
				// dataset can be filled without one.
				throw (new InvalidOperationException("key column not specified"));
			}
			//another row will be used if table exists and contains daata
			bool bMergeRows = objDataSet.Tables[objReader.ExtentName]!=null  && objDataSet.Tables[objReader.ExtentName].Rows.Count>0;
			//populate or alocate dataTable schema
			if (FillSchema(objDataSet,SchemaType.Mapped) == null)
				return 0;
			// These must be set before Read so text values come back with search hits wrapped in
			// the tags.
			objReader.UseHighLight = UseHighLight;
			objReader.HighLightStartTag = HighLightStartTag;
			objReader.HighLightEndTag = HighLightEndTag;
			//iterate objects from result
			while(objReader.Read())
			{
				//construct main row
				DataTable	objMainDataTable = objDataSet.Tables[objReader.ExtentName];
				// Null tells FillSimpleMembers to create a new row.
				DataRow		objMainDataRow	 = null;
				if ( bMergeRows )
				{
					// An existing row with the same key is updated in place instead of duplicated.
					objMainDataRow =GetMainDataRow(objMainDataTable);
				}
				// Set only when FillSimpleMembers creates the row.
				bool bIsNewParent =false;
				//Fill simple members
				objMainDataRow = FillSimpleMembers(objMainDataTable,objMainDataRow,ref bIsNewParent);
				//add data row - if the row exists and we changed it, reevaluate it
				try
				{
					// A new row whose unique key already exists raises ConstraintException,
					// handled below by copying into the existing row.
					if ( bIsNewParent )
					{
						objMainDataTable.Rows.Add(objMainDataRow );
					}
					else
					{
						//ensure key column
						if ( sKeyColumn =="" )
						{
							throw (new InvalidOperationException("key column not specified"));
						}
						//ensure that the key column is into the result set - add it if it's not there
						if (!objMainDataTable.Columns.Contains(sKeyColumn) && ((LightBaseConnectedDataReader)objReader).AddKeyMember()!= sKeyColumn)
						{
							throw(new InvalidOperationException("Key column not found in result set!"));
						}
						//try to find the key
						DataRow [] rowsKey = objMainDataTable.Select(GetKeyFilter());
						if (rowsKey.Length > 1 )
						{
							throw(new LightBaseException(sKeyColumn + " column do not identifier a object!"));
						}
						if ( rowsKey.Length == 0 ) // add the row	
						{
							objMainDataRow = objMainDataTable.NewRow();
							//the row was not inserted into the table, because the DataRow must have all NotNULL values
							foreach (DataColumn dcColumn in objMainDataTable.Columns )
							{
								//if the DataRow don't have the column that objMainDataTable has
								//insert the column into the result set - should contains all columns from the table
								if ( !objMainDataTable.Columns.Contains(dcColumn.ColumnName))
								{
									if ( dcColumn.ColumnName != "OID" )  // don't insert it - will be regenerated
									{
										((LightBaseConnectedDataReader)objReader).AddMember(dcColumn.ColumnName);
										objMainDataRow[dcColumn.ColumnName] = objReader[dcColumn.ColumnName];
									}
								}
								else
								{
									objMainDataRow[dcColumn.ColumnName] = objReader[dcColumn.ColumnName];
								}
							}
							objMainDataTable.Rows.Add(objMainDataRow);
						}
						else // row exists already - use it
						{
							objMainDataRow = rowsKey[0];
						}
					}
				}
				catch (ConstraintException e)
				{
					// UpdateRow returns the row actually in the table, so child rows attach to
					// that one.
					objMainDataRow = UpdateRow(objMainDataTable, objMainDataRow,e);
				}
				
				//sets related column, if needed
				FillComplexMembers(objDataSet, objMainDataRow);
                                                                  
				
			}
			// Loaded rows become Unchanged, so a later Update sends only the user's edits.
			objDataSet.AcceptChanges();
			//return record count
			int iRowCount = objReader.Count;
			// Count is read before the reader is closed.
			objReader.Close();
			objReader = null;
			return iRowCount ;

		}
		#region Fill helper methods
		/// <summary>
		/// Only attribute members are copied. The row is created on the first attribute, so a
		/// result without attributes returns the row passed in, possibly null. Read-only columns,
		/// such as the key added by FillSchema, are written only into new rows.
		/// </summary>
		private DataRow FillSimpleMembers(DataTable objMainDataTable, DataRow objMainDataRow, ref bool bIsNewParent )
		{
			//iterate members
			foreach (IObjectMember Member in ((LightBaseConnectedDataReader)objReader).Members) 
			{
				//add simple members only
				if ( Member.Type == eMemberType.mtAttribute )
				{
					//construct main row
					if (objMainDataRow == null )
					{
						objMainDataRow = objMainDataTable.NewRow();
						bIsNewParent = true;
					}
					//add member
					if (bIsNewParent || !objMainDataTable.Columns[Member.Name].ReadOnly)
						objMainDataRow[Member.Name] = objReader[Member.Name];
				}
			}
			return objMainDataRow;
		}
		/// <summary>
		/// Child tables are named after the member, and their rows are linked by _parent (the
		/// parent's OID) and _key (the element's position). A collection of 3 values gives _key 0,
		/// 1 and 2.
		/// </summary>
		private void FillComplexMembers(DataSet objDataSet, DataRow objMainDataRow)
		{
			//iterate members
			foreach (IObjectMember Member in ((LightBaseConnectedDataReader)objReader).Members) 
			{
				//add SimpleTypeCollations
				if ( Member.Type == eMemberType.mtSimpleTypeCollection )
				{
					//key is the one from main row - iterate
					DataTable objDetailTable = objDataSet.Tables[Member.Name];
					for (int i = 0; i < ((CollectionMember)Member).Count; i++)
					{
						DataRow objDetailRow = objDetailTable.NewRow();
						//set foreign key, key and value
						objDetailRow["_parent"] = objMainDataRow["OID"];
						objDetailRow["_key"] = i	;
						objDetailRow[Member.Name] = ((CollectionMember)Member)[i];
						try
						{
							objDetailTable.Rows.Add(objDetailRow);
						}
						catch (ConstraintException exc)
						{
							UpdateRow(objDetailTable,objDetailRow,exc);
						}
					}
				}
				//complex members
				if ( Member.Type == eMemberType.mtComplexTypeCollection )
				{
					DataTable objDetailTable = objDataSet.Tables[Member.Name];
					// A row with the same _parent and _key is reused and overwritten; only missing
					// rows are added.
					for (int i=0; i<((ComplexCollectionMember)Member).Count; i++)
					{
						DataRow [] rows =objDetailTable.Select("_parent=" + objMainDataRow["OID"].ToString() + " and _key=" + i.ToString() );
						DataRow objDetailRow;
						if (rows.Length ==1 )
						{
							objDetailRow = rows[0];
						}
						else
						{
							objDetailRow = objDetailTable.NewRow();
							objDetailRow["_parent"] = objMainDataRow["OID"];																										   
							objDetailRow["_key"] = i;
						}
						//activate i-th object
						((ComplexCollectionMember)Member).ActiveRow = i;
						//iterate active object memeber
						foreach (IObjectMember obMember in ((ComplexCollectionMember)Member).Members) 
						{
							//add SimpleTypeCollations
							objDetailRow[obMember.Name] = obMember.Value;
						}
						try
						{
							if ( rows.Length == 0 )
							{
								objDetailTable.Rows.Add(objDetailRow);
							}
						}
						catch(ConstraintException cexc)
						{
							UpdateRow(objDetailTable,objDetailRow,cexc);
						}

					}
				}

			}
		}
		/// <summary>
		/// Adds the key member to the select if needed so objReader[sKeyColumn] can be read.
		/// Returns null when no row has this key.
		/// </summary>
		private DataRow	GetMainDataRow(DataTable objMainDataTable)
		{
			DataRow	objMainDataRow=null;
			//verify that the key member belongs to the select statement
			if (! ((LightBaseConnectedDataReader)objReader).Members.Contains(sKeyColumn)  )
			{
				((LightBaseConnectedDataReader)objReader).AddMember(sKeyColumn);
			}
			//search for key in main table
			DataRow [] rowsKey = objMainDataTable.Select(GetKeyFilter());
			if ( rowsKey.Length == 0 ) // add the row	
			{
				objMainDataRow = null;
			}
			else // row exists already - use it
			{
				objMainDataRow = rowsKey[0];
			}
			return objMainDataRow;

		}
		/// <summary>
		/// Called after a ConstraintException. Copies every column except unique and read-only ones
		/// into the row already in the table. It throws when no row matches the reader's key, or in a
		/// child table the row's _parent and _key.
		/// </summary>
		private DataRow UpdateRow(DataTable objDataTable, DataRow objDataRow,ConstraintException ParentException )
		{
			//search for key in main table, or for _parent and _key in a child table, which has no key column
			string sFilter = objDataTable.Columns.Contains(sKeyColumn) ? GetKeyFilter() : "_parent=" + objDataRow["_parent"] + " and _key=" + objDataRow["_key"];
			DataRow [] rowsKey = objDataTable.Select(sFilter);
			//if not found - the table is inconsistent
			if ( rowsKey.Length == 0 ) 
			{
				throw new LightBaseException("Could not find object with " + sFilter + ". DataBase is inconsistent.",ParentException);
			}
			//copy changes in the found row
			DataRow objDetailRow = rowsKey[0];
			foreach (DataColumn dcColumn  in objDataTable.Columns)
			{
				//don't update unique columns
				if (!dcColumn.Unique && !dcColumn.ReadOnly)
				{
					objDetailRow[dcColumn.ColumnName] = objDataRow[dcColumn.ColumnName];
				}
			}
			return objDetailRow;

		}
		/// <summary>
		/// The filter that finds the reader's current object by its key. A text key is quoted,
		/// with its quotes doubled.
		/// </summary>
		private string GetKeyFilter()
		{
			if (objReader[sKeyColumn] is string)
				return sKeyColumn + "='" + ((string)objReader[sKeyColumn]).Replace("'", "''") + "'";
			return sKeyColumn + "=" + objReader[sKeyColumn];
		}
		#endregion
		/// <summary>
		/// Not supported
		/// </summary>
		[Browsable(false)]
		public ITableMappingCollection TableMappings
		{
			// Table mappings are not supported; callers get null.
			get
			{
				//this property is not supported
				return null;
			}
		}

		public LightBaseConnection Connection
		{
			get
			{
				return objConnection;
			}
			set
			{
				objConnection = value;
			}
		}

		/// <summary>
		/// Return MissingSchemaAction.Error
		/// </summary>
		[Browsable(false), DefaultValue(MissingSchemaAction.Error)]
		public MissingSchemaAction MissingSchemaAction
		{
            // Fixed at Error: setting Error is accepted and does nothing, and any other value
            // throws.
            get
            {
                return MissingSchemaAction.Error;
            }
			set
			{
				if(value != MissingSchemaAction.Error)
				{
					throw new NotSupportedException();
				}
			}
		}

		/// <summary>
		/// Return MissingMappingAction.Error
		/// </summary>
		[Browsable(false),DefaultValue(MissingMappingAction.Error)]
		public MissingMappingAction MissingMappingAction
		{
			get
			{
				return MissingMappingAction.Error;
			}
			set
			{
				if(value != MissingMappingAction.Error)
				{
					throw new NotSupportedException();
				}
			}
		}

		/// <summary>
		/// Returns the parameters of the select command
		/// </summary>
		/// <returns></returns>
        public IDataParameter[] GetFillParameters()
        {
            IDataParameter[] objRetval = new IDataParameter[objSelectCommand.Parameters.Count];
            objSelectCommand.Parameters.CopyTo(objRetval);
            return objRetval;
        }

		/// <summary>
		/// Initialize dataset
		/// </summary>
		/// <returns></returns>
		public DataTable[] FillSchema(DataSet objDataSet, SchemaType schemaType)
		{
			//initialize if needed
			if ( objReader == null )
			{
				Initialize();
			}
			//put parent into dataSet
			DataTable [] objRetval = objReader.FillSchema(objDataSet);
			//Add the key - if exists
			if (sKeyColumn!="" && objReader is LightBaseConnectedDataReader ) 
			{
				// The key is added when the select did not include it. Unique keeps key lookups to
				// at most one row, and ReadOnly keeps it out of generated insert and update
				// statements.
				if ( !objRetval[0].Columns.Contains(sKeyColumn) )
				{
					((LightBaseConnectedDataReader)objReader).AddMember(sKeyColumn);
					DataColumn dcKey = new DataColumn(sKeyColumn,objReader.GetFieldType(objReader.GetOrdinal(sKeyColumn)));
					dcKey.Unique=true;
					dcKey.ReadOnly=true;
					dcKey.Caption = objReader.GetFieldDescription(objReader.GetOrdinal(sKeyColumn));
					objRetval[0].Columns.Add(dcKey);
				}
			}
			return objRetval ;
		}
		/// <summary>
		/// Update dataSource with ADO.NET Changesets found in objDataSet param
		/// </summary>
		/// <param name="objDataSet"></param>
		/// <returns>Number of rows affected - sum</returns>
		public int Update(DataSet objDataSet)
		{
			//empty dataset - no update
			if ( objDataSet.Tables.Count == 0 )
			{
				// Tables[0] is taken as the main extent and its name as the extent name; every
				// other table is a child collection.
				return 0;
			}
			MetaData objMetaData = MetaDataManager.GetExtentMetaData(objConnection, objDataSet.Tables[0].TableName,true);			
			if ( objMetaData == null )
			{
				throw new LightBaseException("Extent " + objDataSet.Tables[0].TableName + " not found!");
			}
			bool bIsKeyString = false;
			//try to find the key column in the main table
			if (sKeyColumn == "")
			{
				// With no key set, the first column that is an indexed autoincrement or a
				// unique-indexed attribute becomes the key. It stays set for later calls.
				foreach (DataColumn dcTest in objDataSet.Tables[0].Columns )
				{
					if (IsKeyColumn(dcTest.ColumnName,objMetaData.Attributes))
					{
						sKeyColumn = dcTest.ColumnName;
						break;
					}
				}
				
				if ( sKeyColumn == "")
				{
					throw (new InvalidOperationException("key column not specified"));
				}
			}
			bIsKeyString = objDataSet.Tables[0].Columns[sKeyColumn].DataType == typeof(string);
			//iterate Rows in the main table and update the changed rows
			DataTable objDataTable = objDataSet.Tables[0];
			int iUpdateCount=0;
			foreach (DataRow objRow in objDataTable.Rows)
			{
				string sKey="";
				string sCommand="";
				bool bUpdateDetails = true;
				// get key
				if ( (objRow.RowState != DataRowState.Unchanged ) && (objRow.RowState != DataRowState.Added ) )
				{
					// Modified and deleted rows are located by their Original key, since deleted
					// rows have no Current version and the key may have been edited.
					sKey = objRow[sKeyColumn,DataRowVersion.Original].ToString();
					if (sKey == "")
					{
						throw new LightBaseException("Key not found in row!");
					}
				}
				switch(objRow.RowState) 
				{
					case DataRowState.Added:
						//construct insert command
						sCommand = "insert into " + objDataSet.Tables[0].TableName + "(";
						string sCommandTemplate = "";
						//insert fields
						foreach (DataColumn dcColumn in objDataSet.Tables[0].Columns )
						{
							//add only valid attributes
							if ( !dcColumn.ReadOnly && objMetaData.Attributes.Contains(dcColumn.ColumnName))
							{
								sCommand += " " + dcColumn.ColumnName +",";
								sCommandTemplate += " @" + dcColumn.ColumnName + ",";
							}
						}
						//insert collections
						foreach (DataTable dtTable in objDataSet.Tables)
						{
							// Every child table goes into the insert; its value holds only the
							// child rows in Added state.
							if ( dtTable != objDataSet.Tables[0] )
							{
								sCommand += " " + dtTable.TableName +",";
								sCommandTemplate += " @" + dtTable.TableName + ",";
							}
						}
						sCommand = sCommand.TrimEnd(',') + ") values (" + sCommandTemplate.TrimEnd(',') + ")";
						objInsertCommand = new LightBaseCommand(sCommand,objConnection);
						// One parameter is expected per @name in the command text.
						foreach (LightBaseParameter objParam in objInsertCommand.Parameters)
						{
							((LightBaseParameter)objInsertCommand.Parameters[objParam.ParameterName]).Value = GetModifiedColumnValue(objMetaData,objRow,objParam.ParameterName,DataRowState.Added);
						}
						objInsertCommand.ExecuteNonQuery();
						// Children went into the insert itself, so the child pass is skipped.
						bUpdateDetails = false;
						iUpdateCount++;
						break;
					case DataRowState.Deleted:
						//construct delete command
						sCommand = "delete from " + objDataSet.Tables[0].TableName + " where " +  sKeyColumn +"=@keyvalue";
						objDeleteCommand = new LightBaseCommand(sCommand,objConnection);
						((LightBaseParameter)objDeleteCommand.Parameters["keyvalue"]).Value = objRow[sKeyColumn,DataRowVersion.Original];
						objDeleteCommand.ExecuteNonQuery();
						// Child rows are never written for a deleted parent.
						bUpdateDetails = false;
						iUpdateCount++;
						break;
					case DataRowState.Modified:
						//construct update command
						sCommand = "update " + objDataSet.Tables[0].TableName + " set ";
						sCommandTemplate = "";
						//insert fields
						foreach (DataColumn dcColumn in objDataSet.Tables[0].Columns )
						{
							//add only valid attributes	
							if ( !dcColumn.ReadOnly && objMetaData.Attributes.Contains(dcColumn.ColumnName) )
							{
								sCommand += " " + dcColumn.ColumnName +" = @" + dcColumn.ColumnName +",";
							}
						}
						// Original key in the where clause, so an edited key still targets the
						// stored object.
						sCommand = sCommand.TrimEnd(',') + " where " + KeyColumn + "=@keyvalue";
						objUpdateCommand = new LightBaseCommand(sCommand,objConnection);
						((LightBaseParameter)objUpdateCommand.Parameters["keyvalue"]).Value = objRow[sKeyColumn,DataRowVersion.Original];
						foreach (DataColumn dcColumn in objDataSet.Tables[0].Columns )
						{
							//add only valid attributes
							if ( !dcColumn.ReadOnly && objMetaData.Attributes.Contains(dcColumn.ColumnName) )
							{
								((LightBaseParameter)objUpdateCommand.Parameters[dcColumn.ColumnName]).Value = GetModifiedColumnValue(objMetaData,objRow,dcColumn.ColumnName,DataRowState.Modified);
							}
						}
						objUpdateCommand.ExecuteNonQuery();						
						iUpdateCount++;
						break;
				} 
				//try to update Set and array - if the row need update that (if was not deleted) 
				if (bUpdateDetails)
				{
					// Unchanged parents also reach this point, so edits made only in child tables
					// are written.
					iUpdateCount += UpdateChildRows(objMetaData, objDataSet, objRow, true, bIsKeyString);
				}
			}
			//acceptChanges
			objDataSet.AcceptChanges();
			//done
			return iUpdateCount;
		}
		/// <summary>
		/// A key is an indexed attribute whose type is autoincrement (compared case-insensitively)
		/// or any attribute with a unique index. Unknown names return false.
		/// </summary>
		private bool IsKeyColumn(string sColumn,AttributeMetaDataCollection objAttributes)
		{
			//not found
			AttributeMetaData objAttr = objAttributes.GetAttributeByName(sColumn);
			if ( objAttr == null  )
			{
				return false;
			}
			//is the OID attribute
			if ( (objAttr.UseIndex && objAttr.DataType.ToLower() == "autoincrement")  || objAttr.UseUniqueIndex )
			{
				return true;
			}
			return false;
		}

		private string FormatKeyValue(string sKey,bool IsString)
		{
			if ( IsString )
			{
				// abc becomes "abc" with double quotes.
				return "\"" + sKey + "\"";
			}
			return sKey;
		}
		/// <summary>
		/// Relations are named "[attribute]". Only child rows whose RowState equals stState
		/// contribute. For a set with rows Added "a", Unchanged "b" and Added "c", Added yields
		/// ["a","c"]. A struct yields one inner list per row, ordered like the struct's child
		/// attributes. A plain column yields its Current value.
		/// </summary>
		private object GetModifiedColumnValue(MetaData objMetaData, DataRow objRow, string sColumnName,DataRowState stState)
		{
			AttributeMetaData amAttribute = objMetaData.Attributes.GetAttributeByName(sColumnName);
			
			//attribute not found
			if ( amAttribute == null )
			{
				// Unknown attributes throw instead of yielding null.
				throw new IndexOutOfRangeException("Attribute not found: " + sColumnName);
			}
			//return value
			object objNewColumnValue = null;
			//for struct attributes
			if ( amAttribute.IsStruct )
			{
				//return an ArrayList
				DataRow []rows = objRow.GetChildRows("[" + amAttribute.Name + "]" );
				//for each row
				objNewColumnValue = new ArrayList();
				foreach (DataRow objColumnRow in rows)
				{
					//new row
					if ( objColumnRow.RowState == stState)
					{
						//add values
						ArrayList arrRowValues = new ArrayList();
						//add member values
						foreach (AttributeMetaData amChildAttribute in amAttribute.Attributes)
						{
							//the DataRow contains only the actual struct values
							arrRowValues.Add(objColumnRow[amChildAttribute.Name]) ;
						}
						((ArrayList)objNewColumnValue).Add(arrRowValues);
					}
					// the non new rows must not contain the change
				}
			}
			else if (amAttribute.IsSet)
			{
				DataRow []rows = objRow.GetChildRows("[" + amAttribute.Name + "]" );
				//for each row
				objNewColumnValue = new ArrayList();
				foreach (DataRow objColumnRow in rows)
				{
					//new row
					if ( objColumnRow.RowState == stState)
					{
						//add value
						((ArrayList)objNewColumnValue).Add(objColumnRow[amAttribute.Name]) ;
					}
				}
			}
			else
			{
				objNewColumnValue = objRow[sColumnName,DataRowVersion.Current];
			}
			return objNewColumnValue;
		}
		/// <summary>
		/// Updates child row for a transaction
		/// </summary>
		/// <param name="objMetaData"></param>
		/// <param name="objDataSet"></param>
		/// <param name="objParentRow"></param>
		/// <param name="CanUpdate"></param>
		/// <param name="IsKeyString"></param>
		/// <returns></returns>
		private int UpdateChildRows(MetaData objMetaData, DataSet objDataSet, DataRow objParentRow, bool CanUpdate,bool IsKeyString)
		{
			int iUpdateCount = 0;
			string sCommand,sParentKey;
			//iterate collections - the main form is omited
			foreach (DataTable dtTable in objDataSet.Tables)
			{
				if ( dtTable.TableName !=  objDataSet.Tables[0].TableName )
				{
					// Original OID; for an unchanged parent it equals the current one.
					sParentKey = objParentRow["OID",DataRowVersion.Original].ToString();
					//delete removed child rows - for the Deleted rows in table this code should never execute
					DataRow [] dtDeletedRows = dtTable.Select("_parent = " + sParentKey, null, DataViewRowState.Deleted);
					for (int remove = dtDeletedRows.Length; remove >0;remove--)
					{
						DataRow dtRemoveRow = dtDeletedRows[remove-1];
						//remove form database
						sCommand = "delete from " + objDataSet.Tables[0].TableName + "." + dtTable.TableName + "[" + dtRemoveRow["_key",DataRowVersion.Original].ToString()+"]" +
							" where "+  sKeyColumn +"=@keyvalue";
						objDeleteCommand = new LightBaseCommand(sCommand,objConnection);
						((LightBaseParameter)objDeleteCommand.Parameters["keyvalue"]).Value = objParentRow[sKeyColumn,DataRowVersion.Original];
						objDeleteCommand.ExecuteNonQuery();
						iUpdateCount++;
					}
					//insert new rows - if there are any
					DataRow [] dtNewRows = dtTable.Select("_parent = " + sParentKey, null, DataViewRowState.Added);
					// All added elements for this parent go in one statement; @value holds them as
					// a list.
					if ( dtNewRows.Length > 0 )
					{
						//this is a very ugly way to solve the problem of missing info de OQL - use the value of the row
						object oValue = GetModifiedColumnValue(objMetaData,objParentRow,dtTable.TableName,DataRowState.Added);
						sCommand="insert into " + objDataSet.Tables[0].TableName + " " +dtTable.TableName + 
							" values ( @value ) parent "+  sKeyColumn +"=@keyvalue";
						objInsertCommand = new LightBaseCommand(sCommand,objConnection);
						((LightBaseParameter)objInsertCommand.Parameters["value"]).Value = oValue;
						((LightBaseParameter)objInsertCommand.Parameters["keyvalue"]).Value = objParentRow[sKeyColumn,DataRowVersion.Original];
						objInsertCommand.ExecuteNonQuery();
						iUpdateCount++;
					}
					// Update always passes true.
					if ( CanUpdate )
					{
						DataRow [] dtUpdatedRows = dtTable.Select("_parent = " + sParentKey, null, DataViewRowState.ModifiedCurrent);
						//update modified rows - if any
						if ( dtUpdatedRows.Length > 0 )
						{
							sCommand="update " + objDataSet.Tables[0].TableName + " set ";
							foreach (DataRow dtUpdateRow in dtUpdatedRows)
							{
								// With _key 0 and 3, this builds "update person set phones[0]
								// =@value0,phones[3] =@value3  where OID=@keyvalue".
								sCommand +=  dtTable.TableName + "[" + dtUpdateRow["_key"].ToString() + "] =@value" + dtUpdateRow["_key"].ToString() + ","; 
							}
							sCommand = sCommand.TrimEnd(',') + "  where " + sKeyColumn +"=@keyvalue";
							objUpdateCommand = new LightBaseCommand(sCommand,objConnection);
							((LightBaseParameter)objUpdateCommand.Parameters["keyvalue"]).Value = objParentRow[sKeyColumn,DataRowVersion.Original];
							object oValue =GetModifiedColumnValue(objMetaData,objParentRow,dtTable.TableName,DataRowState.Modified);
							int index=0;
							// Values are paired by position, which needs GetChildRows and Select
							// to list the modified child rows in the same order.
							foreach (DataRow dtUpdateRow in dtUpdatedRows)
							{
								((LightBaseParameter)objUpdateCommand.Parameters["value" + dtUpdateRow["_key"].ToString()]).Value = ((ArrayList)oValue)[index];
								index++;
							}
							// This adds the count returned by the command; the other branches
							// count one per statement.
							iUpdateCount +=objUpdateCommand.ExecuteNonQuery();
						}
					}
				}
			}
			return iUpdateCount;

		}
		#endregion

		#region Properties

		public LightBaseCommand SelectCommand
		{
			get
			{
				return objSelectCommand;
			}
			set
			{
				// Clearing the reader makes the next Fill or FillSchema run the new command.
				objSelectCommand = value;
				if ( objReader != null)
				{
					objReader.Close();
					objReader = null;
				}
			}
		}
        IDbCommand IDbDataAdapter.SelectCommand
        {
            get
            {
                return SelectCommand;
            }
            set
            {
                // A command of another type throws InvalidCastException.
                SelectCommand = (LightBaseCommand)value;
            }
        }
		/// <summary>
		/// Not supported
		/// </summary>
		[Browsable(false),DefaultValue(null)]
		public LightBaseCommand InsertCommand
		{
			get
			{
				return objInsertCommand;
			}
			set
			{
				// Update builds a new command per row. The getter returns the last one built, or
				// null before any Update.
				throw new NotSupportedException("this command is created dinamically"); 
			}
		}
        [Browsable(false), DefaultValue(null)]
        IDbCommand IDbDataAdapter.InsertCommand
        {
            get
            {
                return InsertCommand;
            }
            set
            {
                InsertCommand = value as LightBaseCommand;
            }
        }

		/// <summary>
		/// Not Supported
		/// </summary>
		[Browsable(false), DefaultValue(null)]
		public LightBaseCommand UpdateCommand
		{
			get
			{
				return objUpdateCommand;
			}
			set
			{
				throw new NotSupportedException("this command is created dinamically"); 
			}
		}
        [Browsable(false), DefaultValue(null)]
        IDbCommand IDbDataAdapter.UpdateCommand
        {
            get
            {
                return UpdateCommand;
            }
            set
            {
                UpdateCommand = value as LightBaseCommand;
            }
        }
		/// <summary>
		/// Not Supported
		/// </summary>
		[Browsable(false), DefaultValue(null)]
		public LightBaseCommand DeleteCommand
		{
			get
			{
				return objDeleteCommand;
			}
			set
			{
				throw new NotSupportedException("this command is created dinamically");
			}
		}
        [Browsable(false), DefaultValue(null)]
        IDbCommand IDbDataAdapter.DeleteCommand
        {
            get
            {
                return DeleteCommand;
            }
            set
            {
                DeleteCommand = value as LightBaseCommand;
            }
        }

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
        }
        #endregion
 

		#region Public Properties
		/// <summary>
		/// Set the highlightning start tag
		/// </summary>
		[DefaultValue("<b>")]
		public string HighLightStartTag
		{
			set
			{
				sStartTag = value;
			}
			get
			{
				return sStartTag;
			}
		}
		/// <summary>
		/// Set the highlightning end tag
		/// </summary>
		[DefaultValue("</b>")]
		public string HighLightEndTag
		{
			set
			{
				sEndTag = value;
			}
			get
			{
				return sEndTag;
			}
		}
		[DefaultValue(false)]
		public bool UseHighLight
		{
			set
			{
				bUseHighLight = value;
				// Default tags are restored only when null; an empty tag is kept.
				if (bUseHighLight )
				{
					if ( sStartTag == null )
					{
						sStartTag = "<b>";
					}

					if ( sEndTag == null )
					{
						sEndTag = "</b>";
					}
				}

			}
			get
			{
				return bUseHighLight;
			}
		}

		/// <summary>
		/// Gets or sets the column to use as key - required by Fill method
		/// </summary>
		[DefaultValue("")]
		public string KeyColumn
		{
			get
			{
				return sKeyColumn;
			}
			set
			{
				// An empty string means not set; Initialize and Update then pick a key.
				sKeyColumn = value;
			}
		}
		#endregion
		#region Private methods
		private void Initialize()
		{
			//get a reference to the connecion object
			objConnection = objSelectCommand.Connection;
			if ( objReader != null )
			{
				objReader.Close();
				objReader = null;
			}
            //execute the command
			objReader = objSelectCommand.ExecuteReader();
			//invalid sql command (must be a select command)
			if ( objReader == null )
			{
				throw(new LightBaseException("Invalid command. Is a 'select' command?"));
			}
			//find key column
			if ( objReader != null && sKeyColumn == "" )
			{
				// FindKey runs only when no key was given.
				sKeyColumn = objReader.FindKey() ;
			}
		}
		#endregion
	}
}
