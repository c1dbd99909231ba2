/*
 * Design-time renderer for composite controls: Initialize rejects unsuitable components before the
 * base designer is set up, and GetDesignTimeHtml returns the base ControlDesigner output.
 */
using System;

namespace AlvoVex.Web.UI.Design
{
    public class CompositeControlDesigner : System.Web.UI.Design.ControlDesigner
    {
        public override string GetDesignTimeHtml()
        {
            System.Web.UI.ControlCollection controls = ((System.Web.UI.Control)this.Component).Controls;
            return base.GetDesignTimeHtml();
        }

        public override void Initialize(System.ComponentModel.IComponent component)
        {
            // Throws only when the component is neither a Control nor an INamingContainer; either
            // one alone passes.
            if (!(component is System.Web.UI.Control) && !(component is System.Web.UI.INamingContainer))
            {
                throw new ArgumentException("Component must be a container control.", "Component");
            }
            base.Initialize(component);
        }
    }
}
