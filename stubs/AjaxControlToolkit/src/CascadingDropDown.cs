// Stand-in for the AjaxControlToolkit package: a drop-down list whose items come from a web
// service method and depend on the choice made in a parent drop-down list.
using System;
using System.Collections.Specialized;
using System.Reflection;
using System.Web.Compilation;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    /// <summary>
    /// Fills the DropDownList named by TargetControlID from the web service method ServiceMethod
    /// of the .asmx at ServicePath. The method is called with the known category values of the
    /// parent chain (such as "country:5;state:7;"), Category and ContextKey. The list is filled on
    /// every request just before it renders, so it follows a changed parent choice on postback.
    /// It renders nothing itself.
    /// </summary>
    public class CascadingDropDown : Control
    {
        private string selectedValue;
        private bool filled;

        public string TargetControlID { get; set; }

        /// <summary>
        /// The DropDownList of the parent cascading drop-down, if any.
        /// </summary>
        public string ParentControlID { get; set; }

        /// <summary>
        /// The name under which this list's choice is passed to its children.
        /// </summary>
        public string Category { get; set; }

        /// <summary>
        /// The text of a first item with an empty value.
        /// </summary>
        public string PromptText { get; set; }

        public string ServicePath { get; set; }
        public string ServiceMethod { get; set; }
        public string ContextKey { get; set; }

        /// <summary>
        /// The value to select when the list is next filled in this request. When it is not set,
        /// the list keeps the value already chosen (the posted one on postback).
        /// </summary>
        public string SelectedValue
        {
            get { return selectedValue ?? Target.SelectedValue; }
            set { selectedValue = value; }
        }

        private DropDownList Target
        {
            get { return (DropDownList)NamingContainer.FindControl(TargetControlID); }
        }

        /// <summary>
        /// Turns "Country:5;State:7;" into the pairs country=5 and state=7 (the keys are lower
        /// case).
        /// </summary>
        public static StringDictionary ParseKnownCategoryValuesString(string knownCategoryValuesString)
        {
            StringDictionary dictionary = new StringDictionary();
            if (knownCategoryValuesString != null)
            {
                foreach (string knownCategoryValue in knownCategoryValuesString.Split(';'))
                {
                    string[] pair = knownCategoryValue.Split(':');
                    if (pair.Length == 2)
                        dictionary[pair[0]] = pair[1];
                }
            }
            return dictionary;
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            Fill();
        }

        /// <summary>
        /// The known category values of this list and its parents, such as "country:5;" for a
        /// states list whose country list has 5 chosen.
        /// </summary>
        private string KnownCategoryValues()
        {
            CascadingDropDown parent = FindParent(NamingContainer);
            if (parent == null)
                return "";
            parent.Fill();
            return parent.KnownCategoryValues() + parent.Category + ":" + parent.Target.SelectedValue + ";";
        }

        private CascadingDropDown FindParent(Control container)
        {
            if (String.IsNullOrEmpty(ParentControlID))
                return null;
            foreach (Control control in container.Controls)
            {
                CascadingDropDown extender = control as CascadingDropDown;
                if (extender != null && extender.TargetControlID == ParentControlID)
                    return extender;
                extender = FindParent(control);
                if (extender != null)
                    return extender;
            }
            return null;
        }

        /// <summary>
        /// Refills the target list once per request (the parents first) and selects the chosen
        /// value if the new items hold it, else the first item.
        /// </summary>
        private void Fill()
        {
            if (filled)
                return;
            filled = true;
            DropDownList target = Target;
            string selected = SelectedValue;
            string knownCategoryValues = KnownCategoryValues();

            Type service = BuildManager.GetCompiledType(ResolveUrl(ServicePath));
            MethodInfo method = service.GetMethod(ServiceMethod);
            CascadingDropDownNameValue[] values = (CascadingDropDownNameValue[])method.Invoke(
                Activator.CreateInstance(service), new object[] { knownCategoryValues, Category, ContextKey });

            target.Items.Clear();
            if (PromptText != null)
                target.Items.Add(new ListItem(PromptText, ""));
            if (values != null)
            {
                foreach (CascadingDropDownNameValue value in values)
                    target.Items.Add(new ListItem(value.name, value.value));
            }
            ListItem item = target.Items.FindByValue(selected ?? "");
            if (item != null)
                item.Selected = true;
        }
    }
}
