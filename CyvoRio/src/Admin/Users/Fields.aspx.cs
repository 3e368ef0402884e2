/*
 * Admin page logic for adding custom user fields. Page_Load calls the master page's CheckLogedIn
 * and sets the section title. Button1_Click reads the form, creates the field through
 * GarlaRix.AdminUsersFields and redirects to Field.aspx with the new ID. GetFieldType turns a
 * stored code into display text.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace CyvoRio.Admin.Users
{
    public partial class Fields : System.Web.UI.Page
    {
        public Master Master
        {
            get
            {
                return ((Master)Page.Master);
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            Master.CheckLogedIn();
            Master.SetSectionName("User Fields");
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            

            string name = FieldName.Text;
            string description = FieldDescription.Text;
            // int.Parse throws if the selected value is not numeric, so the FieldType list must
            // carry integer values.
            int fieldType = int.Parse(FieldType.SelectedValue);
            int fieldLocation = 0;
            // TryParse leaves fieldLocation at 0 when the location list has no numeric selection.
            int.TryParse(FieldLocationdd.SelectedValue, out fieldLocation);


            // A blank name or description, or a type of 0 or less, skips creation with no message.
            if (name.Length > 0 && description.Length > 0 && fieldType > 0)
            {
                int fieldID = GarlaRix.AdminUsersFields.AddNewUserField(name, description, fieldType, fieldLocation, FieldRequiredtb.Checked);

                // Only a positive ID counts as created; any other result leaves the page as it is.
                if (fieldID > 0)
                {
                    Response.Redirect("Field.aspx?FieldID=" + fieldID);
                }
            }
        }

        /// <summary>
        /// Maps codes "0" to "3" to display text; any other value, null included, gets the fallback
        /// text.
        /// </summary>
        protected string GetFieldType(string type)
        {
            switch (type)
            {
                case "0":
                    return "Contact information";

                case "1":
                    return "Billing address";

                case "2":
                    return "Shipping address";

                case "3":
                    return "Shipping and Billing address";

            }
            return "Uknown";
        }

    }
}
