/*
 * Reads and writes class definitions kept as rows of the Metadata extent, and turns each row into
 * a MetaData object whose attribute list is parsed lazily from its stored XML. MetaDataManager
 * looks rows up by TypeName or ExtentName. When asked, it also folds in the attributes of every
 * ancestor by walking ParentTypes recursively. On the write path, ProcessAttributes merges
 * inherited and declared attributes and may add an OID key, BuildClassMetaData serializes
 * attributes into the XML that BuildAttributes later parses, and AddClass or UpdateClass store the
 * row and record the type in its parent's ChildTypes set. DeleteClass removes a type from
 * ChildTypes sets before deleting its row.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Xml;
using AlvoVex.Data.LightBaseProvider.Compiler;
using System.Collections;
using System.Data;

namespace AlvoVex.Data.LightBaseProvider
{
    /// <summary>
    /// Holds one class definition read from the Metadata extent; its string values are fixed at
    /// construction.
    /// </summary>
    class MetaData
    {
        private string sTypeName;
        private string sExtentName;
        private string sOriginalCommand;
        /// <summary>
        /// XML of the form
        /// &lt;attributes&gt;&lt;attribute&gt;…&lt;/attribute&gt;…&lt;/attributes&gt;, parsed only
        /// when Attributes is first read.
        /// </summary>
        private string sMetadata;
        private string sExtentDescription;
        private string sTypeDescription;
        /// <summary>
        /// Copies of the child and parent type names made in the constructor; the getters return
        /// these same collections, so changes made through them persist.
        /// </summary>
        private StringCollection objChilds;
        private StringCollection objParents;

        /// <summary>
        /// Stays null until Attributes is read or assigned; null means the XML has not been parsed
        /// yet.
        /// </summary>
        private AttributeMetaDataCollection objAttributes = null;

        public MetaData(string TypeName,
                        string TypeDescription,
                        string ExtentName,
                        string ExtentDescription,
                        string OriginalCommand,
                        string Metadata,
                        ICollection Childs,
                        ICollection Parents)
        {
            sTypeName = TypeName;
            sExtentName = ExtentName;
            sOriginalCommand = OriginalCommand;
            sMetadata = Metadata;
            sTypeDescription = TypeDescription;
            sExtentDescription = ExtentDescription;

            objChilds = new StringCollection();
            // Childs and Parents must be non-null and hold only strings, because the foreach cast
            // throws InvalidCastException on any other element type.
            foreach (string sChild in Childs)
            {
                objChilds.Add(sChild);
            }

            objParents = new StringCollection();
            foreach (string sParent in Parents)
            {
                objParents.Add(sParent);
            }
        }

        public string TypeName
        {
            get { return sTypeName; }
        }
        public string ExtentName
        {
            get { return sExtentName; }
        }
        public string ExtentDescription
        {
            get { return sExtentDescription; }
        }
        public string TypeDescription
        {
            get { return sTypeDescription; }
        }
        public string OriginalCommand
        {
            get { return sOriginalCommand; }
        }
        public string ClassMetaData
        {
            get { return sMetadata; }
        }

        public StringCollection ChildClasses
        {
            get { return objChilds; }
        }
        public StringCollection ParentClasses
        {
            get { return objParents; }
        }

        /// <summary>
        /// Parses the XML on first access and caches the result, so later Adds (as in
        /// MetaDataManager.AddParentMembers) change the cached list and survive further reads.
        /// </summary>
        public AttributeMetaDataCollection Attributes
        {
            get
            {
                if (objAttributes == null)
                {
                    BuildAttributes();
                }

                return objAttributes;
            }
            // Assigning a collection skips parsing entirely; assigning null makes the next read
            // parse sMetadata again.
            set
            {
                objAttributes = value;
            }
        }

        private void BuildAttributes()
        {
            XmlDocument objDoc = new XmlDocument();
            // Throws XmlException if the stored text is empty or not well-formed XML.
            objDoc.LoadXml(sMetadata);

            objAttributes = new AttributeMetaDataCollection();
            AttributeMetaData objNewAttribute;
            // Each child node of the root becomes one attribute, loaded by
            // AttributeMetaData.LoadXml; for "<attributes></attributes>" the result is an empty
            // collection.
            foreach (XmlNode objAttribute in objDoc.DocumentElement.ChildNodes)
            {
                objNewAttribute = new AttributeMetaData();
                objNewAttribute.LoadXml(objAttribute);
                objAttributes.Add(objNewAttribute);
            }
        }

    }

    /// <summary>
    /// Static helpers over the Metadata extent; each method runs its own commands on the connection
    /// passed in.
    /// </summary>
    class MetaDataManager
    {
        /// <summary>
        /// Returns null when no row has this TypeName, and uses only the first matching row. With
        /// IncludeParents, the returned attributes also include those of all ancestors.
        /// </summary>
        public static MetaData GetClassMetaData(LightBaseConnection objConnection, string TypeName, bool IncludeParents)
        {
            LightBaseCommand objCommand = new LightBaseCommand("select * from Metadata where TypeName = @TypeName", objConnection);
            ((LightBaseParameter)objCommand.Parameters["TypeName"]).Value = TypeName;

            LightBaseDataReader objReader = objCommand.ExecuteReader();
            MetaData objResult = null;
            try
            {
                if (objReader.Read())
                {
                    objResult = new MetaData(TypeName,
                                             objReader["ExtentDescription"].ToString(),
                                             objReader["ExtentName"].ToString(),
                                             objReader["ExtentDescription"].ToString(),
                                             objReader["OriginalCommand"].ToString(),
                                             objReader["MetaData"].ToString(),
                                             (ICollection)objReader["ChildTypes"],
                                             (ICollection)objReader["ParentTypes"]);

                    if (IncludeParents && objResult.ParentClasses.Count > 0)
                    {
                        AddParentMembers(objResult, objConnection);
                    }
                }
            }
            finally
            {
                // Closing in finally releases the reader even when AddParentMembers throws for a
                // missing parent; the nested lookups open their own readers while this one is
                // still open.
                objReader.Close();
            }

            return objResult;
        }

        /// <summary>
        /// Same lookup as GetClassMetaData but matched on ExtentName; the name passed in is also
        /// stored as the result's TypeName.
        /// </summary>
        public static MetaData GetExtentMetaData(LightBaseConnection objConnection, string TypeName, bool IncludeParents)
        {
            // The Metadata extent's own schema is built in code rather than read, and
            // IncludeParents is not applied to it; ToLower makes "MetaData" or "METADATA" match as
            // well.
            if (TypeName.ToLower() == "metadata")
                return GetMetaDataMetaData(objConnection);

            LightBaseCommand objCommand = new LightBaseCommand("select * from Metadata where ExtentName = @TypeName", objConnection);
            ((LightBaseParameter)objCommand.Parameters["TypeName"]).Value = TypeName;
            LightBaseDataReader objReader = objCommand.ExecuteReader();
            MetaData objResult = null;
            try
            {
                if (objReader.Read())
                {
                    objResult = new MetaData(TypeName,
                                             objReader["ExtentDescription"].ToString(),
                                             objReader["ExtentName"].ToString(),
                                             objReader["ExtentDescription"].ToString(),
                                             objReader["OriginalCommand"].ToString(),
                                             objReader["MetaData"].ToString(),
                                             (ICollection)objReader["ChildTypes"],
                                             (ICollection)objReader["ParentTypes"]);

                    if (IncludeParents && objResult.ParentClasses.Count > 0)
                    {
                        AddParentMembers(objResult, objConnection);
                    }
                }
            }
            finally
            {
                objReader.Close();
            }

            return objResult;
        }
        /// <summary>
        /// Appends the attributes of each listed parent to objResult.Attributes, depth first: a
        /// parent's ancestors are merged into that parent's list before the list is copied.
        /// Example: if C extends B and B extends A, C's list becomes C's own, then B's own, then
        /// A's.
        /// </summary>
        private static void AddParentMembers(MetaData objResult, LightBaseConnection objConnection)
        {
            MetaData objParentResult;

            foreach (string sParent in objResult.ParentClasses)
            {
                // Loaded without IncludeParents; the recursion just below merges the ancestors
                // instead.
                objParentResult = GetClassMetaData(objConnection, sParent, false);

                if (objParentResult == null)
                {
                    // A name in ParentTypes with no matching row aborts the whole lookup.
                    throw new LightBaseException("Class " + sParent + " not found.");
                }

                if (objParentResult.ParentClasses.Count > 0)
                {
                    AddParentMembers(objParentResult, objConnection);
                }

                // Reading Attributes parses the parent's XML if needed; unlike ProcessAttributes,
                // this loop does not check Add's result.
                foreach (AttributeMetaData objAttribute in objParentResult.Attributes)
                {
                    objResult.Attributes.Add(objAttribute);
                }
            }
        }

        /// <summary>
        /// Builds the schema of the Metadata extent itself in memory: nine attributes in the
        /// &lt;attributes&gt; form BuildAttributes parses. ChildTypes and ParentTypes are marked as
        /// sets, and TypeName is under a unique index.
        /// </summary>
        public static MetaData GetMetaDataMetaData(LightBaseConnection objConnection)
        {
            string sAttrs = "<attributes><attribute><name>ChildTypes</name><description>Tipos referenciados pela classe</description>" +
                            "<datatype>string</datatype><length>255</length><index>True</index><isset>True</isset></attribute>";

            sAttrs += "<attribute><name>TypeName</name><description>Nome da classe</description>" +
                      "<datatype>string</datatype><length>255</length><uniqueindex>True</uniqueindex></attribute>";

            sAttrs += "<attribute><name>ExtentName</name><description>Extent que armazena os objetos da classe</description>" +
                      "<datatype>string</datatype><length>255</length><index>True</index></attribute>";

            sAttrs += "<attribute><name>UdbName</name><description>UDB do lightbase onde está o extent</description>" +
                      "<datatype>string</datatype><length>255</length><index>True</index><nullindex>True</nullindex></attribute>";

            sAttrs += "<attribute><name>OriginalCommand</name><description>Comando que criou a classe</description>" +
                      "<datatype>document</datatype></attribute>";

            sAttrs += "<attribute><name>Metadata</name><description>Metadados da classe para uso interno</description>" +
                      "<datatype>document</datatype></attribute>";

            sAttrs += "<attribute><name>TypeDescription</name><description>Descrição da classe</description>" +
                      "<datatype>string</datatype><length>255</length><textualindex>True</textualindex></attribute>";

            sAttrs += "<attribute><name>ExtentDescription</name><description>Descrição da classe</description>" +
                      "<datatype>string</datatype><length>255</length></attribute>";

            sAttrs += "<attribute><name>ParentTypes</name><description>Lista de classes-pai</description>" +
                      "<datatype>string</datatype><length>255</length><index>True</index><isset>True</isset></attribute>" +
                      "</attributes>";

            // Type name ClassMetadata and extent Metadata, with no original command and empty
            // parent and child lists, so AddParentMembers has nothing to add.
            return new MetaData("ClassMetadata", "Metadados de uma classe", "Metadata", "Base de metadados do servidor",
                                "", sAttrs, new StringCollection(), new StringCollection());
        }

        /// <summary>
        /// Inserts a new class row. When the class extends another, that parent must already exist,
        /// and the new name is then added to the parent's ChildTypes set.
        /// </summary>
        public static void AddClass(LightBaseConnection objConnection, string sCommand, string sMetaData, ClassCommand objCmd)
        {
            LightBaseCommand objCommand;

            // An empty Extends means no parent, and the insert below then leaves ParentTypes out.
            if (objCmd.Extends != "")
            {
                if (GetClassMetaData(objConnection, objCmd.Extends, false) == null)
                {
                    throw new LightBaseException("Class " + objCmd.Extends + " not found.");
                }

                objCommand = new LightBaseCommand("insert into Metadata TypeDescription, ExtentDescription, TypeName, ExtentName, UdbName, OriginalCommand, MetaData, ParentTypes " +
                                                  " values (@TypeDescription, @ExtentDescription, @TypeName, @ExtentName, @UdbName, @OriginalCommand, @MetaData, @Parents)", objConnection);

                ((LightBaseParameter)objCommand.Parameters["Parents"]).Value = objCmd.Extends;
            }
            else
            {
                objCommand = new LightBaseCommand("insert into Metadata TypeDescription, ExtentDescription, TypeName, ExtentName, UdbName, OriginalCommand, MetaData" +
                                                  " values (@TypeDescription, @ExtentDescription, @TypeName, @ExtentName, @UdbName, @OriginalCommand, @MetaData)", objConnection);
            }

            ((LightBaseParameter)objCommand.Parameters["TypeName"]).Value = objCmd.ObjectName;
            ((LightBaseParameter)objCommand.Parameters["ExtentName"]).Value = objCmd.ExtentName;
            ((LightBaseParameter)objCommand.Parameters["OriginalCommand"]).Value = sCommand;
            ((LightBaseParameter)objCommand.Parameters["TypeDescription"]).Value = objCmd.Description;
            ((LightBaseParameter)objCommand.Parameters["ExtentDescription"]).Value = objCmd.ExtentDescription;

            // UdbName records the connection's database only for classes that have an extent; a
            // class without one gets an empty UdbName.
            if (objCmd.ExtentName != "")
            {
                ((LightBaseParameter)objCommand.Parameters["UdbName"]).Value = objConnection.Database;
            }
            else
            {
                ((LightBaseParameter)objCommand.Parameters["UdbName"]).Value = "";
            }

            ((LightBaseParameter)objCommand.Parameters["MetaData"]).Value = sMetaData;
            objCommand.ExecuteNonQuery();

            // Runs only after the class row is stored, so if the first insert throws, the parent's
            // ChildTypes is not touched.
            if (objCmd.Extends != "")
            {
                objCommand = new LightBaseCommand("insert into Metadata ChildTypes values (@ChildTypeName) parent TypeName=\"" + objCmd.Extends + "\"", objConnection);
                ((LightBaseParameter)objCommand.Parameters["ChildTypeName"]).Value = objCmd.ObjectName;
                objCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Rewrites the class row found by TypeName. The parent, if any, must exist, and its
        /// metadata is kept so its ChildTypes can be checked afterwards.
        /// </summary>
        public static void UpdateClass(LightBaseConnection objConnection, string sCommand, string sMetaData, ClassCommand objCmd)
        {
            MetaData objParentMetaData = null;

            if (objCmd.Extends != "")
            {
                objParentMetaData = GetClassMetaData(objConnection, objCmd.Extends, false);

                if (objParentMetaData == null)
                {
                    throw new LightBaseException("Class " + objCmd.Extends + " not found.");
                }
            }

            // ParentTypes is in the SET list only when Extends is given, so an update with an
            // empty Extends keeps whatever parent the row already had.
            LightBaseCommand objCommand = new LightBaseCommand("update Metadata set ExtentDescription=@ExtentDescription, TypeDescription=@TypeDescription, OriginalCommand=@OriginalCommand, " +
                                                              "UdbName = @UdbName, ExtentName=@ExtentName, MetaData=@MetaData" + (objCmd.Extends != "" ? ", ParentTypes=@Parents" : "") + " where TypeName = @TypeName", objConnection);

            if (objCmd.Extends != "")
            {
                ((LightBaseParameter)objCommand.Parameters["Parents"]).Value = objCmd.Extends;
            }

            ((LightBaseParameter)objCommand.Parameters["TypeName"]).Value = objCmd.ObjectName;
            ((LightBaseParameter)objCommand.Parameters["OriginalCommand"]).Value = sCommand;
            ((LightBaseParameter)objCommand.Parameters["MetaData"]).Value = sMetaData;
            ((LightBaseParameter)objCommand.Parameters["ExtentName"]).Value = objCmd.ExtentName;
            ((LightBaseParameter)objCommand.Parameters["TypeDescription"]).Value = objCmd.Description;
            ((LightBaseParameter)objCommand.Parameters["ExtentDescription"]).Value = objCmd.ExtentDescription;

            if (objCmd.ExtentName != "")
            {
                ((LightBaseParameter)objCommand.Parameters["UdbName"]).Value = objConnection.Database;
            }
            else
            {
                ((LightBaseParameter)objCommand.Parameters["UdbName"]).Value = "";
            }

            objCommand.ExecuteNonQuery();

            // StringCollection.IndexOf compares case-sensitively, so the child is added only when
            // that exact name is missing; updating B (extending A) twice adds B to A's ChildTypes
            // once. objParentMetaData is non-null here because the Extends test is evaluated
            // first.
            if (objCmd.Extends != "" && objParentMetaData.ChildClasses.IndexOf(objCmd.ObjectName) == -1)
            {
                objCommand = new LightBaseCommand("insert into Metadata.ChildTypes values (@UsageTypeName) parent TypeName=\"" + objCmd.Extends + "\"", objConnection);
                ((LightBaseParameter)objCommand.Parameters["UsageTypeName"]).Value = objCmd.ObjectName;
                objCommand.ExecuteNonQuery();
            }

        }

        /// <summary>
        /// Removes the type from every ChildTypes set that lists it, then deletes its own row.
        /// </summary>
        public static void DeleteClass(LightBaseConnection objConnection, string sTypeName)
        {
            LightBaseDataAdapter objDataAdapter = new LightBaseDataAdapter("select * from metadata where ChildTypes = \"" + sTypeName + "\"", objConnection);
            DataSet objDataSet = new DataSet();
            objDataAdapter.Fill(objDataSet);

            // The set values are read from a DataSet table named ChildTypes filled by the select
            // above.
            foreach (DataRow objRow in objDataSet.Tables["ChildTypes"].Rows)
            {
                // Compared case-insensitively, so "Foo" is removed when deleting "foo"; other
                // child names in the same rows are kept.
                if (objRow["ChildTypes"].ToString().ToLower() == sTypeName.ToLower())
                {
                    objRow.Delete();
                }
            }

            // Writes the marked deletions back before the class row is deleted, so parents' links
            // go first.
            objDataAdapter.Update(objDataSet);

            LightBaseCommand objCommand = new LightBaseCommand("delete from Metadata where TypeName = @TypeName", objConnection);
            ((LightBaseParameter)objCommand.Parameters["TypeName"]).Value = sTypeName;
            objCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns the full attribute list for a class: inherited attributes first, then the
        /// declared ones, plus an OID attribute when no single-valued attribute is autoincrement or
        /// unique-indexed. The OID is also added to objAttributes, so the caller's collection
        /// changes.
        /// </summary>
        public static AttributeMetaDataCollection ProcessAttributes(LightBaseConnection objConnection, AttributeMetaDataCollection objAttributes, string ParentClass)
        {
            AttributeMetaDataCollection objFinalAttributes = new AttributeMetaDataCollection();

            if (ParentClass != "")
            {
                // IncludeParents is true, so the parent's list already holds every ancestor's
                // attributes.
                MetaData objParent = GetClassMetaData(objConnection, ParentClass, true);

                if (objParent == null)
                {
                    throw new LightBaseException("Parent Class " + ParentClass + " not found.");
                }

                // A parent must be a class without its own extent; one with an ExtentName is
                // rejected.
                if (objParent.ExtentName != "")
                {
                    throw new LightBaseException("Invalid parent class: " + objParent.TypeName + ".");
                }

                foreach (AttributeMetaData objParentAttribute in objParent.Attributes)
                {
                    // A result of -1 from Add is treated as a repeated attribute, which aborts the
                    // whole definition.
                    if (objFinalAttributes.Add(objParentAttribute) == -1)
                    {
                        throw new LightBaseException("Duplicate Attribute: " + objParentAttribute.Name);
                    }
                }
            }

            // Declared attributes are added after inherited ones, so redeclaring an inherited
            // attribute also hits the -1 check.
            foreach (AttributeMetaData objAttribute in objAttributes)
            {
                if (objFinalAttributes.Add(objAttribute) == -1)
                {
                    throw new LightBaseException("Duplicate Attribute: " + objAttribute.Name);
                }
            }

            // Set-valued attributes are skipped, so only single-valued ones can prevent the OID.
            // Example: {Code: autoincrement} gets no OID, while {Name: string, Tags: set with
            // unique index} gets one.
            bool bIncludeOID = true;
            foreach (AttributeMetaData objAttribute in objFinalAttributes)
            {
                if (!objAttribute.IsSet)
                {
                    if (objAttribute.DataType == "autoincrement" || objAttribute.UseUniqueIndex)
                    {
                        bIncludeOID = false;
                        break;
                    }
                }
            }

            if (bIncludeOID)
            {
                AttributeMetaData objOID = new AttributeMetaData();
                objOID.Name = "OID";
                objOID.Description = "object identifier";
                objOID.DataType = "autoincrement";
                objOID.UseIndex = true;

                objFinalAttributes.Add(objOID);
                // Added to the caller's collection too, so the declared list passed in also
                // carries the OID attribute.
                objAttributes.Add(objOID);
            }

            return objFinalAttributes;
        }

        /// <summary>
        /// Serializes the declared attributes into the &lt;attributes&gt; XML that
        /// MetaData.BuildAttributes parses back; with no attributes the result is
        /// "&lt;attributes&gt;&lt;/attributes&gt;". Each ToXml result must be a single element for
        /// the round trip to give one attribute apiece.
        /// </summary>
        public static string BuildClassMetaData(ClassCommand objCmd)
        {
            string sMetaData = "<attributes>";
            foreach (AttributeMetaData objAttribute in objCmd.Attributes)
            {
                sMetaData += objAttribute.ToXml();
            }
            sMetaData += "</attributes>";

            return sMetaData;
        }
    }




}
