// Stand-in for the DBauer.Web.UI.WebControls package: a placeholder that keeps the controls
// added to it at run time across postbacks.
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DBauer.Web.UI.WebControls
{
    /// <summary>
    /// Records in view state the kind and ID of each child control: a user control's virtual
    /// path or a server control's type. On postback it creates them again before their own view
    /// state and posted values are loaded, so those values survive. Controls.Clear() forgets them.
    /// </summary>
    public class DynamicControlsPlaceholder : PlaceHolder
    {
        protected override object SaveViewState()
        {
            List<string> children = new List<string>();
            foreach (Control control in Controls)
            {
                UserControl userControl = control as UserControl;
                children.Add(userControl != null ? userControl.AppRelativeVirtualPath : control.GetType().AssemblyQualifiedName);
                children.Add(control.ID);
            }
            return new Pair(base.SaveViewState(), children.ToArray());
        }

        protected override void LoadViewState(object savedState)
        {
            Pair state = (Pair)savedState;
            base.LoadViewState(state.First);
            string[] children = (string[])state.Second;
            for (int i = 0; i < children.Length; i += 2)
            {
                Control control = children[i].StartsWith("~")
                    ? Page.LoadControl(children[i])
                    : (Control)Activator.CreateInstance(Type.GetType(children[i], true));
                control.ID = children[i + 1];
                Controls.Add(control);
            }
        }
    }
}
