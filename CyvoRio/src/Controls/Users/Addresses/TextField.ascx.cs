/*
 * User control that shows one user field as a text box and saves its text on postback. The host
 * sets FieldRow and FieldLocation before Page_Load. On the first request Page_Load fills the
 * label, value and required marker from that row and stores the field ID and location in hidden
 * fields. On every postback it reads them back and calls UpdateField, which writes to the option,
 * billing or shipping method for location 1, 2 or 3.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;

using ASPMassFrontend;
using ASPMAssBase;
namespace CyvoRio.Controls.Users.Addresses
{
    public class TextField : System.Web.UI.UserControl
    {
        protected Label FieldNamelbl;
        protected Label FieldInfolbl;
        protected HiddenField FieldIDhf;
        protected HiddenField FieldLocationhf;
        protected TextBox FieldValuetb;
        protected RequiredFieldValidator RequiredFieldValidator;

        private DataRow fieldRow;
        private int fieldID;
        private int fieldLocation;
        
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                // A FieldRow left unset by the host makes these lookups throw.
                fieldID = int.Parse(fieldRow["FieldID"].ToString());
                FieldNamelbl.Text = fieldRow["FieldName"].ToString();
                FieldNamelbl.ToolTip = fieldRow["FieldDescription"].ToString();
                // A boolean column's ToString gives "True" or "False", so only true enables the
                // marker and validator. False or DBNull leaves the markup's settings.
                if (fieldRow["FieldRequired"].ToString() == "True")
                {
                    FieldInfolbl.Text = " *";
                    RequiredFieldValidator.Enabled = true;
                    RequiredFieldValidator.ErrorMessage = fieldRow["FieldName"].ToString() + " is required";
                }
                FieldValuetb.Text = fieldRow["FieldValue"].ToString();
                FieldIDhf.Value = fieldRow["FieldID"].ToString();
                // The row and private fields are not kept between requests, so the ID and location
                // travel in hidden fields for the postback branch.
                FieldLocationhf.Value = fieldLocation.ToString();

            }
            else
            {
                // TryParse leaves 0 on bad input, and a location of 0 matches no case, so nothing
                // is saved.
                int.TryParse(FieldLocationhf.Value.ToString(), out fieldLocation);
                int.TryParse(FieldIDhf.Value.ToString(), out fieldID);
                // The text is written on every postback, even when it has not changed.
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
            // The hosting page must be CyvoRio.Users.AccountInfo, because the cast throws
            // otherwise.
            int userID = ((CyvoRio.Users.AccountInfo)Parent.Page).UserID;
            // The text is passed as typed, so an empty box stores an empty string.
            string value = FieldValuetb.Text;
            switch (fieldLocation)
            {
                case 1:
                    ASPMassFrontend.Users.UpdateUserOptionFieldValue(userID, fieldID, value);
                    break;
                case 2:
                    ASPMassFrontend.Users.UpdateUserBillingFieldValue(userID, fieldID, value);
                    break;
                case 3:
                    ASPMassFrontend.Users.UpdateUserShippingFieldValue(userID, fieldID, value);
                    break;
            }
        }
    }
}
