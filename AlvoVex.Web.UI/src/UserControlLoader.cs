#region namespaces

using System;
using System.IO;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.Design;
using System.Web.UI.Design.WebControls;


#endregion

namespace AlvoVex.Web.UI
{
	/// <summary>
	/// A container control that dynamically loads a user control from a URL and allows you to control what
	/// happens to embedded dynamic controls without ids
	/// </summary>
	[ControlBuilder(typeof(PlaceHolderControlBuilder)),
	ToolboxData("<{0}:UserControlLoader runat=server></{0}:UserControlLoader>"),
	Designer(typeof(UserControlLoaderDesigner), typeof(System.Web.UI.Design.ControlDesigner)),
	DefaultProperty("Xml")]
	public class UserControlLoader : PlaceHolder
	{

		#region ctor

		/// <summary>
		/// Both the parameter collection and the changed flag live only for one request; the URL
		/// itself is kept in view state.
		/// </summary>
		public UserControlLoader():base()
		{
			m_objControlParams = new NameValueCollection();
			m_bControlChanged = false;
		}

		#endregion

		#region private vars

		NameValueCollection		m_objControlParams;
		bool					m_bControlChanged;

		#endregion

		#region events

		public event DynamicControlEventHandler ControlRestored;
		public event EventHandler PreRestore;
		public event EventHandler PostRestore;

		#endregion

		#region pseudo-events

		/// <summary>
		/// Called after the dynamic control has been restored, once
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnControlRestored(DynamicControlEventArgs e) 
		{
			if (ControlRestored != null)
				ControlRestored(this, e);
		}

		/// <summary>
		/// Called before any children controls of this one are restored, once.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnPreRestore(EventArgs e) 
		{
			if (PreRestore!= null)
				PreRestore(this,e);
		}

		/// <summary>
		/// Called after all children controls of this one are restored, once.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnPostRestore(EventArgs e) 
		{
			if (PostRestore != null)
				PostRestore(this, e);
		}

		#endregion

		#region public properties

		[Browsable(false)]
		public NameValueCollection ControlParams
		{
			get
			{
				return m_objControlParams;
			}
		}

		[Browsable(false)]
		public bool IsPostBack
		{
			get
			{
				// Per-loader flag, separate from Page.IsPostBack: it is true only once this loader
				// has saved state since its URL last changed.
				return ViewState["ISPOSTBACK"] != null && (bool)ViewState["ISPOSTBACK"];
			}
		}

		[Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(UITypeEditor)),
		Category("Portal"),
		Bindable(true),
		DefaultValue("")]
		public string ControlURL
		{
			get
			{
				return (ViewState["URL"] == null ? "" : (string)ViewState["URL"]);
			}

			set
			{
				// Setting the same URL again does not reload the control or reset IsPostBack.
				m_bControlChanged = (ControlURL != value);
				ViewState["URL"] = value;
				if (m_bControlChanged) 
				{
					// A new URL counts as a first load until the next SaveViewState sets the flag
					// again.
					ViewState["ISPOSTBACK"] = false;
					BuildURLParams();
				}
			}
		}

		[Browsable(false),
		DefaultValue(typeof(HandleDynamicControls), "DontPersist")]
		public HandleDynamicControls ControlsWithoutIDs
		{
			get
			{
				return (ViewState["ControlsWithoutIDs"] == null ? HandleDynamicControls.DontPersist : (HandleDynamicControls)ViewState["ControlsWithoutIDs"]);
			}

			set
			{
				ViewState["ControlsWithoutIDs"] = value;
			}
		}

		#endregion

		#region public methods

		public void EnsureControls()
		{
			EnsureChildControls();
		}

		public override ControlCollection Controls
		{
			get
			{				
				return base.Controls;
			}
		}

		#endregion

		#region protected methods

		/// <summary>
		/// Loads previously saved state
		/// </summary>
		/// <param name="savedState"></param>
		/// <returns></returns>
		protected override void
			LoadViewState(object savedState)
		{
			object[] persistanceData = (object[]) savedState;

			// Order matters: children must be recreated and added before base.LoadViewState runs,
			// so their own view state and postback data find them.
			OnPreRestore(EventArgs.Empty);

			// Restore the dynamic structure
			Pair dynamicStructure = (Pair)persistanceData[0];
			// Entry 0 describes this loader itself, which already exists on the page, so only its
			// children are rebuilt.
			foreach (Pair childPersistInfo in (ArrayList)dynamicStructure.Second)
			{
				RestoreChildStructure(childPersistInfo, this);
			}

			OnPostRestore(EventArgs.Empty);

			// Restore the view state
			base.LoadViewState(persistanceData[1]);

			// Build params
			BuildURLParams();
		}

		/// <summary>
		/// Saves current state
		/// </summary>
		/// <returns></returns>
		protected override object
			SaveViewState()
		{
            // Outside a request nothing is saved, so no structure is persisted.
            if (HttpContext.Current == null)
                return null;

			// Set before base.SaveViewState so the flag is included in the state saved below.
			ViewState["ISPOSTBACK"] = true;
			object[] persistanceData = new object[2];

			persistanceData[0] = PersistChildStructure(this, "C");
			persistanceData[1] = base.SaveViewState();

			return persistanceData;
		}

		/// <summary>
		/// Recurses the child controls, saving their type and ID.  Controls without an ID
		/// may be handled via the enumeration propert HandleDynamicControls
		/// </summary>
		/// <param name="control"></param>
		/// <param name="controlCollectionName"></param>
		/// <returns></returns>
		private Pair PersistChildStructure(Control control, string controlCollectionName)
		{
			string identifier;
			ArrayList children = new ArrayList();

			// Check the ID for the control is set; controls without an ID are handled as ControlsWithoutIDs specifies.
			if (control.ID == null)
				if (ControlsWithoutIDs == HandleDynamicControls.ThrowException) 
				{
					throw new NotSupportedException("DynamicControlsPlaceholder does not support child controls whose ID is not set, as this may have unintended side effects: " + control.GetType().ToString());
				} 
				else if (ControlsWithoutIDs == HandleDynamicControls.DontPersist) 
				{
					return null;
				}


			if (control is UserControl) 
			{
				// The restore code splits this on ':' and reads the file name from part 1 and the
				// directory from part 2. Part 1 is written as the generated type was named before
				// types took their directory too (messagepart.ascx gives "ASP.messagepart_ascx").
				identifier = "UC:ASP." + Path.GetFileName(((UserControl)control).AppRelativeVirtualPath).Replace(".", "_") + ":" + control.TemplateSourceDirectory;
			}
			else 
			{
				// The assembly-qualified name lets Type.GetType find the type on restore even when
				// it sits outside the executing assembly.
				identifier = "C:" + control.GetType().AssemblyQualifiedName;
			}
			
			// The format is "collection;identifier;ID", split on ';' by RestoreChildStructure.
			string serialString = controlCollectionName + ";" + identifier + ";" + control.ID;

			// Inspect the child controls of this UserControl ignoring children of UserControls, as we can't create 
			// the structure accurately for controls within child controls - the child control adds them at runtime.
			// Also, we can't add children to CheckboxList collections so don't persist them.
			if (!(control is UserControl) && !(control is CheckBoxList)) 
			{
				for (int i=0; i<control.Controls.Count; i++) 
				{
					Control child = control.Controls[i];
					Pair persistInfo = PersistChildStructure(child, "C");
					if (persistInfo != null) 
						children.Add(persistInfo);
				}
			}
			return new Pair(serialString, children);
		}

		/// <summary>
		/// Builds the store parameters from the query string fragment
		/// of the ControlURL, if supplied containing '?'
		/// </summary>
		protected void BuildURLParams()
		{
			m_objControlParams.Clear();
			if (ControlURL.IndexOf('?') != -1)
			{
				// Example: "~/x.ascx?a=1&b" gives a="1" and b="". Values are not URL-decoded. A
				// repeated key is joined by NameValueCollection into one comma-separated value.
				string strParams = ControlURL.Substring(ControlURL.IndexOf('?')+1, ControlURL.Length-ControlURL.IndexOf('?')-1);
				foreach (string strPair in strParams.Split('&'))
				{
					string[] p = strPair.Split('=');
					m_objControlParams.Add(p[0], p.Length > 1 ? p[1] : "");
				}
			}

		}

		/// <summary>
		/// Creates child controls if the ControlURL property supplies a valid resource.
		/// </summary>
		protected override void CreateChildControls()
		{
			// Loads only when the URL changed during this request. On a postback the child comes
			// back through the restored structure instead.
			if (m_bControlChanged)
			{
				Controls.Clear();
				if (ControlURL != "")
				{
					UserControl control;

					// The query string is cut off because LoadControl needs a plain file path.
					if (ControlURL.IndexOf('?') != -1)
						control = (UserControl)Page.LoadControl(ResolveUrl(ControlURL.Substring(0, ControlURL.IndexOf('?'))));
					else
						control = (UserControl)Page.LoadControl(ResolveUrl(ControlURL));

					// A fixed ID keeps view state and postback data matched across requests, and
					// keeps the control persisted even under DontPersist.
					control.ID = ID + "_TheControl";

					Controls.Add(control);
												
					// Runs only on a fresh load from the URL, never when the control is rebuilt
					// from view state.
					if (control is ILifeCycle)
						((ILifeCycle)control).DoAfterFirstLoad();
				}

				m_bControlChanged = false;
			}

			base.CreateChildControls();
		}
		#endregion

		#region structural persistence logic

		/// <summary>
		/// A dynamically restored control has been restored
		/// </summary>
		public class DynamicControlEventArgs : EventArgs 
		{
			private Control _dynamicControl;

			public Control DynamicControl 
			{
				get 
				{
					return _dynamicControl;
				}
			}

			public DynamicControlEventArgs(Control dynamicControl) 
			{
				_dynamicControl = dynamicControl;
			}
		}

		/// <summary>
		/// A dynamically restored control has been restored
		/// </summary>
		[Serializable]
		public delegate void DynamicControlEventHandler(object sender, DynamicControlEventArgs e);

		/// <summary>
		/// What to do with embedded dynamic controls without IDs
		/// </summary>
		public enum HandleDynamicControls
		{
			DontPersist,
			Persist,
			ThrowException
		}

		/// <summary>
		/// Takes the persisted information about a control and recursively recreates, re-adds and re-populates the entire
		/// child control structure, recursing for each child control.
		/// </summary>
		/// <param name="persistInfo"></param>
		/// <param name="container"></param>
		private void RestoreChildStructure(Pair persistInfo, Control container)
		{
			// Unpack the value we created in PersistChildStructure
			string structureString = persistInfo.First.ToString();
			string[] structureParts = structureString.Split(';');
			string identifier = structureParts[1];
			string[] typeAndLocation = identifier.Split(':');
			
			// Create the control
			Control child;
			string location;
			switch (typeAndLocation[0]) 
			{
				case "UC":
					// The file name comes from the type name after its first '.', with '_' read as
					// '.'. If that file is missing, a wildcard search must find exactly one match.
					location = typeAndLocation[2] + "/" + typeAndLocation[1].Split('.')[1].Replace("_", ".");
					if (!File.Exists(Context.Server.MapPath(location))) 
					{
						string[] fileArray = Directory.GetFiles(Context.Server.MapPath(typeAndLocation[2]), typeAndLocation[1].Split('.')[1].Replace("_", "*"));
						if (fileArray.Length == 1) 
						{
							location = typeAndLocation[2] + "/" + Path.GetFileName(fileArray[0]);
						} 
						else 
						{
							throw new Exception("UserControl could not be loaded: " + location);
						}
					}
					child = Page.LoadControl(base.ResolveUrl(location));
					break;
				case "C":
					// The lookup throws if the type is missing and ignores case.
					Type controlType = Type.GetType(typeAndLocation[1], true, true);
					try 
					{
						child = (Control)Activator.CreateInstance(controlType);
					} 
					catch(Exception e) 
					{
						throw new ArgumentException(string.Format("The type '{0}' cannot be recreated from ViewState", controlType.ToString()), e);
					}
					break;
				default:
					throw new ArgumentException("Unknown type - cannot recreate from ViewState");
			}

			// Name the control with the id we stored in the view state
			child.ID = structureParts[2];
					
			// Add to the appropriate container structure
			switch (structureParts[0]) 
			{
				case "C":
					container.Controls.Add(child);
					break;
			}


			// Fires for each control before its own children are restored.
			OnControlRestored(new DynamicControlEventArgs(child));

			// Recurse into child controls of the control
			foreach (Pair nestedChild in (ArrayList)persistInfo.Second)
			{
				RestoreChildStructure(nestedChild, child);
			}
		}
		
		#endregion

	}
}
