/*
 * Holds a compiled select entirely in public fields: where entries, extents, an optional View,
 * order-by text, a Params string and a FilterChildren flag; ToString returns fixed text naming no
 * source.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using LBCOMLib;

namespace AlvoVex.Data.LightBaseProvider.Compiler
{

	internal class SelectCommand : iCompiledCommand
	{
		public override string ToString()
		{
			return "select * from ";
		}

		public eCommandType Type
		{
			get
			{
				return eCommandType.cmdSelect;
			}
		}

		public string OrderByCommand = "";
		public  ArrayList WhereParams = new ArrayList();
    
		public NameValueCollection Extents = new NameValueCollection();
		/// <summary>
		/// Null by default, unlike the other collections here, so readers must check it before use.
		/// </summary>
		public StringCollection View = null;

		public string Params = "";
        public bool FilterChildren = false;
    
        public SelectCommand()
		{
		}
	}

}
