/*
 * Hosts one user control chosen by URL inside a placeholder, and rebuilds the dynamic control tree
 * on postback. A new ControlURL marks the control as changed and reparses its query string into
 * ControlParams; CreateChildControls then loads the .ascx without the query string. SaveViewState
 * stores a token tree of each child's kind, type or URL, and ID. LoadViewState replays that tree
 * before the base view state and ControlParams are restored. At design time, with no HttpContext,
 * nothing is saved and a fixed paragraph is rendered.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;

namespace AlvoVex.GoldenPortal.Web.UI
{
	[
	Designer("System.Web.UI.Design.ControlDesigner"),
	ControlBuilder(typeof(PlaceHolderControlBuilder)),
	ToolboxData("<{0}:UserControlLoader runat=server></{0}:UserControlLoader>"),
	DefaultProperty("Xml")
	]
	public class UserControlLoader : PlaceHolder
	{
		#region Member variables

		private NameValueCollection m_objControlParams;
		/// <summary>
		/// Set by the ControlURL setter. CreateChildControls reloads only while it is true and then
		/// clears it. It is not kept in view state, so after a postback the children come from
		/// LoadViewState.
		/// </summary>
		private bool m_bControlChanged;
		#endregion

		#region ctor
		public UserControlLoader()
		{
			this.m_objControlParams = new NameValueCollection();
			this.m_bControlChanged = false;
		}
		#endregion

		#region Nested public classes

		public delegate void DynamicControlEventHandler(object sender, DynamicControlEventArgs e);

		/// <summary>
		/// Decides how PersistChildStructure treats a control whose ID is null: skip it with its
		/// subtree, save it anyway, or throw NotSupportedException.
		/// </summary>
		public enum HandleDynamicControls
		{
			DontPersist,
			Persist,
			ThrowException,
		}

		/// <summary>
		/// Event args for the DynamicControlEventHandler. Exposes a DynamicControl property that gives
		/// access to the recreated dynamic control.
		/// </summary>
		public class DynamicControlEventArgs: EventArgs
		{
			private Control _dynamicControl;

			public Control DynamicControl 
			{
				get { return _dynamicControl; }
			}

			public DynamicControlEventArgs(Control dynamicControl) 
			{
				this._dynamicControl = dynamicControl;
			}
		}
		#endregion

		#region Events

		/// <summary>
		/// Raised once per recreated control, after it joins its container and before its own
		/// children are restored. PreRestore and PostRestore bracket the whole replay.
		/// </summary>
		public event DynamicControlEventHandler ControlRestored;
		public event EventHandler PreRestore;
		public event EventHandler PostRestore;
		#endregion

		#region Event Raisers

		protected virtual void OnControlRestored(DynamicControlEventArgs e) 
		{
			if (ControlRestored != null) 
			{
				ControlRestored(this, e);
			}
		}

		protected virtual void OnPreRestore(EventArgs e) 
		{
			if (PreRestore != null) 
			{
				PreRestore(this, e);
			}
		}

		protected virtual void OnPostRestore(EventArgs e) 
		{
			if (PostRestore != null) 
			{
				PostRestore(this, e);
			}
		}
		#endregion

		#region Properties

		[Browsable(false)]
		public NameValueCollection ControlParams
		{
			get{return this.m_objControlParams;}
		}


		[Browsable(false)]
		public bool IsPostBack
		{
			get
			{
				// True only once SaveViewState has stored true and that view state has been loaded
				// back. A new ControlURL resets it to false.
				return ViewState["ISPOSTBACK"] != null && (bool)ViewState["ISPOSTBACK"];
			}
		}
		
		/// <summary>
		/// Gets or sets the URL for the current control.
		/// </summary>
		[Category("Portal"),
		DefaultValue(""),
		Editor(typeof(UrlEditor), typeof(UITypeEditor)),		
		Bindable(true)]
		public string ControlURL
		{
			get
			{
				if (ViewState["URL"] != null)
					return (string)ViewState["URL"];
				return string.Empty;
			}
			set
			{
				// Setting the same URL again yields false and skips the reset. Changing from
				// ~/a.ascx to ~/b.ascx?id=3 resets IsPostBack and fills ControlParams with id=3.
				m_bControlChanged = ControlURL != value;
				ViewState["URL"] = value;
				if(m_bControlChanged)
				{
					ViewState["ISPOSTBACK"] = false;
					BuildURLParams();
				}
			}
		}
		
		[DefaultValue(HandleDynamicControls.DontPersist),
		Browsable(false)]
		public HandleDynamicControls ControlsWithoutIDs
		{
			get
			{
				if (ViewState["ControlsWithoutIDs"] == null)
					return HandleDynamicControls.DontPersist;
				return (HandleDynamicControls)ViewState["ControlsWithoutIDs"];
			}
			set
			{
				ViewState["ControlsWithoutIDs"] = value;
			}
		}
		#endregion

		#region Public methods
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

		#region Protected methods
		protected override void LoadViewState(object savedState)
		{
			// Index 0 holds the token Pair for this loader, index 1 the base view state, as
			// SaveViewState wrote them.
			object[] stateArray = (object[])savedState;
			OnPreRestore(EventArgs.Empty);
			// These must be restored in opposite order, since we need the child
			// collections filled before filling the parent hierarchy.
			Pair pair = (Pair)stateArray[0];
			// Only the children list is replayed; the loader's own token recreates nothing.
			foreach (Pair persistInfo in (ArrayList)pair.Second)
			{
				RestoreChildStructure(persistInfo, this);
			}
			OnPostRestore(EventArgs.Empty);
			base.LoadViewState(stateArray[1]);
			// ControlParams itself is not persisted, so it is rebuilt from the restored URL.
			this.BuildURLParams();
		}
		
		protected override object SaveViewState()
		{
			if (HttpContext.Current == null) return null;
			
			// Written before base.SaveViewState so that the true value travels to the next
			// request.
			ViewState["ISPOSTBACK"] = true;
			
			object[] stateArray = new object[2];
			stateArray[0] = PersistChildStructure(this, "C");
			stateArray[1] = base.SaveViewState();
			return stateArray;
		}
		
		private void RestoreChildStructure(Pair persistInfo, Control container)
		{
			Control dynamicControl;
			string persistedTypedID = persistInfo.First.ToString();
			// A token reads collection;kind:detail;id. For example,
			// C;UC:~/a.ascx?x=1;Main_TheControl splits into C, then UC and ~/a.ascx?x=1, then
			// Main_TheControl.
			string[] controlCollectionPlusTypeAndID = persistedTypedID.Split(';');
			string[] collectionAndType = controlCollectionPlusTypeAndID[1].Split(':');

			switch (collectionAndType[0])
			{
				case "UC":
					string dynamicControlURL = collectionAndType[1];
					string controlURL = dynamicControlURL;
					// The query string is cut off before the file check and LoadControl, so
					// ~/a.ascx?x=1 becomes ~/a.ascx.
					if(dynamicControlURL.IndexOf("?") > -1)
					{
						string controlParams = dynamicControlURL.Substring(dynamicControlURL.IndexOf("?"));
						controlURL = dynamicControlURL.Remove(dynamicControlURL.IndexOf("?"), controlParams.Length);
					}

					if(System.IO.File.Exists(this.Context.Server.MapPath(controlURL)) == false)
					{
						throw new Exception(string.Format("UserControl could not be loaded: {0}", controlURL));
					}
					else
					{
						dynamicControl= Page.LoadControl(ResolveUrl(controlURL));
						// This hook runs before the ID is set and before the control joins its
						// container.
						DoAfterRestore((UserControl)dynamicControl);
					}

					break;

				case "C":
					// The second argument makes Type.GetType throw when the type is missing; the
					// third makes it ignore case.
					Type theType = Type.GetType(collectionAndType[1], true, true);
					try
					{
						dynamicControl = (Control)Activator.CreateInstance(theType);
					}
					catch (Exception ex)
					{
						throw new ArgumentException(string.Format("The type '{0}' cannot be recreated from ViewState", theType.ToString()), ex);
					}
					break;

				default:
					throw new ArgumentException("Unknown type - cannot recreate from ViewState");
			}
			dynamicControl.ID = controlCollectionPlusTypeAndID[2];			

			// By the time we get here, the Controls collection has
			// been created in the ctor sequence. Add this restored
			// control to the collection if appropriate.
			switch (controlCollectionPlusTypeAndID[0])
			{
				// Saved tokens only use the collection name C, so every restored control is added
				// back to its container.
				case "C":
					container.Controls.Add(dynamicControl);
					break;
			}

			// The ControlRestored event makes this control's children
			// available to caller before we restore grandchildren.
			OnControlRestored(new DynamicControlEventArgs(dynamicControl));

			// Restore grandchildren.
			foreach (Pair childInfo in (ArrayList)persistInfo.Second)
			{
				// Depth first: each child's subtree is rebuilt right after it, in the order
				// PersistChildStructure walked the tree.
				RestoreChildStructure(childInfo, dynamicControl);
			}
		}
		
		private Pair PersistChildStructure(Control control, string controlCollectionName)
		{
			string typedIDToken;
			ArrayList childTokens = new ArrayList();
			if (control.ID == null)
			{
				if (ControlsWithoutIDs == HandleDynamicControls.ThrowException)
				{
					throw new System.NotSupportedException("DynamicControlsPlaceholder does not support child controls whose ID is not set, as this may have unintended side effects: " + control.GetType().ToString());
				}
				else if (ControlsWithoutIDs == HandleDynamicControls.DontPersist)
				{
					// A null return makes the parent skip this control and everything under it.
					return null;
				}
			}
			if(control is UserControl)
			{
				// A user control is saved with this loader's current ControlURL, query string
				// included.
				string controlURL = "UC:" + ControlURL;
				typedIDToken = controlCollectionName + ";" + controlURL + ";" + control.ID;
			}			
			else
				typedIDToken = controlCollectionName + ";C:" + control.GetType().AssemblyQualifiedName + ";" + control.ID;
			
			// User controls and CheckBoxLists are saved without children. LoadControl rebuilds a
			// user control's own tree on restore.
			if (!(control is UserControl) && !(control is CheckBoxList))
			{
				for (int i = 0; i < control.Controls.Count; ++i)
				{
					Control dynamicControl = control.Controls[i];
						
					Pair childInfo = PersistChildStructure(dynamicControl,"C");
					if (childInfo != null)
						childTokens.Add(childInfo);
				}
			}

			return new Pair(typedIDToken, childTokens);
		}

		
		

		protected override void Render(HtmlTextWriter writer)
		{
			// No HttpContext means design time, so a fixed paragraph with this control's ID is
			// written instead of the children.
			if (HttpContext.Current == null)
			{
				string sNotAvail = "<p style=\"font-family: verdana; color: #FFFF99; font-size: xx-small; border: outset 1px #000000; padding: 10 10 10 10; background-color: #5a7ab8\"><b>UserControlLoader: \"" + this.ID + "\"</b><br>(c) 2004 - Sample Systems S.A.<br>http://www.samplesystems.example</p>";
				writer.Write(sNotAvail);
			}
			else
			{
				base.Render(writer);
			}
		}

		protected void BuildURLParams()
		{
			this.m_objControlParams.Clear();
			if(ControlURL.IndexOf('?') != -1)
			{
				// Takes everything after the first '?'. For ?a=1&&b the pairs are a=1 and b with
				// an empty value; the empty segment is skipped.
				string sParams = ControlURL.Substring(ControlURL.IndexOf('?') + 1, ControlURL.Length - ControlURL.IndexOf('?') - 1);
				foreach(string sParam in sParams.Split('&'))
				{
					if(sParam.Length == 0) continue;
					string[] arrParam = sParam.Split('=');
					this.m_objControlParams.Add(arrParam[0], arrParam.Length > 1 ? arrParam[1] : string.Empty);
				}
			}
		}


		protected override void CreateChildControls()
		{
			if(m_bControlChanged)
			{
				// Drops the previously loaded control. An empty URL leaves the placeholder empty.
				Controls.Clear();
				if(this.ControlURL != string.Empty)
				{
					UserControl ctlUserControl;

					if(ControlURL.IndexOf('?') != -1)
					{
						ctlUserControl = (UserControl)this.Page.LoadControl(ResolveUrl(ControlURL.Substring(0, ControlURL.IndexOf('?'))));
					}
					else
					{
						ctlUserControl = (UserControl)this.Page.LoadControl(ResolveUrl(ControlURL));
					}

					
					// The ID is derived from the loader, so a loader named Main gives
					// Main_TheControl. The same ID is then saved and restored across postbacks.
					ctlUserControl.ID = this.ID + "_TheControl";
				
					// The hook sees the control before Controls.Add joins it to the tree.
					this.DoAfterCreate(ctlUserControl);

					Controls.Add(ctlUserControl);
				}
				
				m_bControlChanged = false;
			}
				
			base.CreateChildControls();
		}
		
		/// <summary>
		/// Overridable hooks with empty bodies: DoAfterCreate for a newly loaded control,
		/// DoAfterRestore for one rebuilt from view state.
		/// </summary>
		protected virtual void DoAfterCreate(UserControl objControlToBeSet)
		{
		}

		protected virtual void DoAfterRestore(UserControl objControlToBeSet)
		{
		}
		
		#endregion
	}
}
