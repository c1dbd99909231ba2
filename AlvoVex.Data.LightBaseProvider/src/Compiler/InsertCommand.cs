/*
 * Holds a compiled insert: the target collection name, a list of field names in FieldsList, a list
 * of values in ValuesList, and a separate ParentParams list, with Type always cmdInsert.
 * CollectionValue pairs one field name with one value, and both are readonly, so the pair cannot
 * change after construction.
 */
using System;
using System.Collections;
using System.Collections.Specialized;


namespace AlvoVex.Data.LightBaseProvider.Compiler
{
    internal class CollectionValue
    {
        private readonly string sField;
        private readonly object objValue;

        public CollectionValue(string sField, object Value)
        {
            this.sField = sField;
            objValue = Value;
        }

        public string Field
        {
            get { return sField; }
        }

        public object Value
        {
            get { return objValue; }
        }
    }

	internal class InsertCommand : iCompiledCommand
	{
	    /// <summary>
	    /// The constructor creates this list and both field and value lists, so none is null on a
	    /// new command, though as public fields they can still be replaced.
	    /// </summary>
	    public ArrayList ParentParams;

		private string m_sCollectionName = "";

		public StringCollection FieldsList;
		public ArrayList ValuesList;

		public InsertCommand()
		{
		    ParentParams = new ArrayList();

			FieldsList = new StringCollection();
			ValuesList = new ArrayList();
		}

		public override string ToString()
		{
			return "insert into " + m_sCollectionName;
		}

		public string ObjectName
		{
			get
			{
				return m_sCollectionName;
			}
			set
			{
				m_sCollectionName = value;
			}
		}

		public eCommandType Type
		{
			get
			{
				return eCommandType.cmdInsert;
			}
		}
	}
}
