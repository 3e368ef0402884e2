/*
 * User control that edits one stored value for a user. The parent sets FieldRow and FieldLocation
 * before the first load. The control then shows the name, a description tooltip, the value and a
 * required marker, and keeps the field ID and location in hidden fields. On every postback it
 * reads them back and writes the textbox value for the user named by the UserID query value, to
 * the list chosen by the location.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace CyvoRio.Admin.Controls.Users
{
    public partial class TextField : System.Web.UI.UserControl
    {
        DataRow fieldRow;
        int fieldID;
        int fieldLocation;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                fieldID = int.Parse(fieldRow["FieldID"].ToString());

                FieldNamelbl.Text = fieldRow["FieldName"].ToString();
                FieldNamelbl.ToolTip = fieldRow["FieldDescription"].ToString();

                // A required field gets an asterisk and an enabled validator whose message names
                // the field.
                if (fieldRow["FieldRequired"].ToString() == "True")
                {
                    FieldInfolbl.Text = " *";
                    RequiredFieldValidator.Enabled = true;
                    RequiredFieldValidator.ErrorMessage = fieldRow["FieldName"].ToString() + " is required";
                }

                FieldValuetb.Text = fieldRow["FieldValue"].ToString();
                FieldIDhf.Value = fieldRow["FieldID"].ToString();
                FieldLocationhf.Value = fieldLocation.ToString();
            }
            else
            {
                // TryParse leaves zero when a hidden value is missing or not a number. A location
                // of zero matches no case below, so nothing is saved.
                int.TryParse(FieldLocationhf.Value, out fieldLocation);
                int.TryParse(FieldIDhf.Value, out fieldID);

                // This runs on every postback, so the value is saved whichever control caused the
                // postback.
                UpdateField();
            }
        }

        public DataRow FieldRow 
        {
            set { fieldRow = value; } 
        }

        public int FieldLocation
        {
            set { fieldLocation = value; }
        }

        protected void UpdateField()
        {
            // int.Parse throws when UserID is absent from the query string or is not numeric.
            int userID = int.Parse(Request.QueryString["UserID"]);
            string fieldValue = FieldValuetb.Text;

            // Location 1 writes option fields, 2 writes billing fields and 3 writes shipping
            // fields; any other value writes nothing.
            switch (fieldLocation)
            {
                case 1:
                    GarlaRix.AdminUsers.UpdateUserOptionFieldValue(userID, fieldID, fieldValue);
                    break;
                case 2:
                    GarlaRix.AdminUsers.UpdateUserBillingFieldValue(userID, fieldID, fieldValue);
                    break;
                case 3:
                    GarlaRix.AdminUsers.UpdateUserShippingFieldValue(userID, fieldID, fieldValue);
                    break;
            }
        }
    }
}
