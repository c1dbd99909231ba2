/*
 * Lets nested user controls share named objects. SetObject stores a value in this control's
 * hashtable. GetObject looks the name up there first, then asks the nearest enclosing
 * ApplicationUserControl, recursing upward until the value is found or the outermost one throws
 * NotDefinedPropertyException.
 */
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;


namespace AlvoVex.Web.UI
{
    using AlvoVex.Web.UI.Exceptions;

    public class ApplicationUserControl : System.Web.UI.UserControl, ILifeCycle
    {
        protected IDictionary objObjects = new Hashtable();
        protected const int CANCEL_EDIT_INDEX = -1;

        protected void SetObject(string sKey, object objObject)
        {
            objObjects[sKey] = objObject;
        }

        protected virtual object GetObject(string sName)
        {
            object objObject = objObjects[sName];
            // A key stored with a null value counts as missing, so the search goes on to the
            // parent.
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

        private ApplicationUserControl GetParent()
        {
            Control cParent = this.Parent;
            // Skips plain controls between this one and the next ApplicationUserControl; a null
            // result means there is none above.
            while (cParent != null && !(cParent is ApplicationUserControl))
                cParent = cParent.Parent;
            return cParent as ApplicationUserControl;
        }

        protected bool IsValid(BaseValidator objValidator)
        {
            // Validate runs first so IsValid reflects the current input rather than an earlier
            // validation pass.
            objValidator.Validate();
            return objValidator.IsValid;
        }

        public virtual void DoAfterFirstLoad()
        {
        }
    }
}
