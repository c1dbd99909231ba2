using System;
using System.Collections;
using AlvoVex.GoldenPortal.Web.UI.Exceptions;
using MessageControl = AlvoVex.GoldenControls.Web.UI.MessageControl;

namespace AlvoVex.GoldenPortal.Web.UI
{
	public class ApplicationUserControl : PortalUserControl
	{
		/// <summary>
		/// Values read by GetObject, keyed by case-sensitive string.
		/// </summary>
		protected IDictionary objObjects = new Hashtable();
		//Cancel Edit event parameter
		protected const int CANCEL_EDIT_INDEX = -1;
		protected void SetObject(string sKey, object objObject)
		{
			objObjects[sKey] = objObject;
		}

		/// <summary>
		/// Looks up the name here, then up the chain of ApplicationUserControl ancestors, and
		/// throws only when none of them has it.
		/// </summary>
		protected virtual object GetObject(string sName)
		{
			// A key explicitly set to null counts as missing and falls through to the ancestor
			// lookup.
			object objObject = objObjects[sName];
			
			//if nao achou, busca no pai
			if (objObject == null)
			{
				ApplicationUserControl objParent = GetParent();
				if (objParent != null)
				{
					objObject = objParent.GetObject(sName);
				}
				else
				{
					throw new NotDefinedPropertyException(sName);
				}
			}
			return objObject;
		}


		/// <summary>
		/// Looks for next ApplicationUserControl on the parent stack
		/// </summary>
		/// <returns>ApplicationUserControl</returns>
		private ApplicationUserControl GetParent()
		{
			System.Web.UI.Control objParent = this.Parent;
			// Skips intermediate controls that are not ApplicationUserControls and returns null at
			// the top of the tree.
			while (objParent != null && !(objParent is ApplicationUserControl))
			{
				objParent = objParent.Parent;
			}
			return objParent as ApplicationUserControl;
		}

		protected bool IsValid(System.Web.UI.WebControls.BaseValidator objValidator)
		{
			// Runs this one validator now, apart from page-wide validation.
			objValidator.Validate();
			return objValidator.IsValid;
		}

		public virtual void HandleMessage(object sender, string sMessage, MessageControl.MessageType udtMessageType)
		{
			RaiseMessage(sMessage, udtMessageType);
		}

		/// <summary>
		/// Tries to get the parent portal control and raises the error message event.
		/// </summary>
		/// <param name="sMessage">Error or warning message.</param>
		/// <param name="udtMessageType">Type of the error/warning message.</param>
		protected void RaiseMessage(string sMessage, MessageControl.MessageType udtMessageType)
		{
			// At the topmost ApplicationUserControl the message is dropped unless HandleMessage is
			// overridden there.
			ApplicationUserControl objParent = GetParent();
			if (objParent != null)
			{
				objParent.HandleMessage(this, sMessage, udtMessageType);
			}
		}

		/// <summary>
		/// Handles exception deriving for the parent. Also informs the sender.
		/// </summary>
		/// <param name="exc">Exception</param>
		/// <param name="sMessage">Reason of the exception.</param>
		protected void HandleException(Exception exc, string sMessage)
		{
			// Response.Redirect and Response.End raise ThreadAbortException, so it is not reported
			// as an error.
			if (!(exc is System.Threading.ThreadAbortException))
			{
				RaiseMessage(sMessage + " Causa: " + exc.ToString() + " - " + exc.Message, MessageControl.MessageType.Error);
			}
		}
	}
}
