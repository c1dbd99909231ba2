/*
 * Holds the settings of one tab: a caption, a control string, templates for normal and selected
 * display, and a visibility flag. The class is Serializable, and the template properties name
 * TabControl as their container type.
 */
namespace AlvoVex.Web.UI {
	using System;
	using System.Web;
	using System.Web.UI;
    using System.Web.UI.WebControls;
	using System.ComponentModel;
 
	// Classe usada no TabControl
	[Serializable()]
	public class Tab 
	{
		private string sText;
		/// <summary>
		/// Stored only as a string; nothing in this class resolves it to a control.
		/// </summary>
		private string sControl;
		private ITemplate tabTemplate;
		private ITemplate selectedTabTemplate;
		
		[NotifyParentPropertyAttribute(true)]
		public string Text 
		{
			get {return sText;}
			set {sText = value;}
		}

		[NotifyParentPropertyAttribute(true)]
		public string Control 
		{
			get {return sControl;}
			set {sControl = value;}
		}

		[NotifyParentPropertyAttribute(true),	
		TemplateContainer(typeof(TabControl))]
		public ITemplate TabTemplate 
		{
			get {return tabTemplate;}
			set {tabTemplate = value;}
		}
		
		[TemplateContainer(typeof(TabControl))]
		public ITemplate SelectedTabTemplate 
		{
			get {return selectedTabTemplate;}
			set {selectedTabTemplate = value;}
		}
		
		[Description("Define/Retorna se a Tab deve ser exibida ou não"),			
		NotifyParentPropertyAttribute(true),
		]
		public bool Visible 
		{
      		get { return visible; }
      		set { visible = value; }
    	}	
		
		/// <summary>
		/// Defaults to true, so a new tab shows until Visible is set to false.
		/// </summary>
		private bool visible = true;
    }
}
