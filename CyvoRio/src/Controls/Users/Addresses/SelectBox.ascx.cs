/*
 * User control that shows one user field as a drop-down of its allowed values and saves the choice
 * on postback. The host sets FieldRow and FieldLocation before Page_Load. On the first request
 * Page_Load fills the labels and the list from that row and stores the field ID and location in
 * hidden fields. On every postback it reads them back and calls UpdateField, which writes to the
 * option, billing or shipping method for location 1, 2 or 3.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;

using ASPMassFrontend;
using ASPMAssBase;

namespace CyvoRio.Controls.Users.Addresses
{
    public class SelectBox : System.Web.UI.UserControl
    {
        protected Label FieldNamelbl;
        protected Label FieldInfolbl;
        protected HiddenField FieldIDhf;
        protected HiddenField FieldLocationhf;
        protected DropDownList FieldValuedd;

        private DataRow fieldRow;
        private int fieldID;
        private int fieldLocation;
        
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                // fieldID must be set before PopulateDropDown, which loads the list by it. A
                // FieldRow left unset makes these lookups throw.
                fieldID = int.Parse(fieldRow["FieldID"].ToString());
                FieldNamelbl.Text = fieldRow["FieldName"].ToString();
                FieldNamelbl.ToolTip = fieldRow["FieldDescription"].ToString();
                PopulateDropDown(fieldRow["FieldValueID"].ToString());
                
                // The row and private fields are not kept between requests, so the ID and location
                // travel in hidden fields for the postback branch.
                FieldIDhf.Value = fieldRow["FieldID"].ToString();
                FieldLocationhf.Value = fieldLocation.ToString();

            }
            else
            {
                // TryParse leaves 0 on bad input, and a location of 0 matches no case, so
                // UpdateField then writes nothing.
                int.TryParse(FieldLocationhf.Value.ToString(), out fieldLocation);
                int.TryParse(FieldIDhf.Value.ToString(), out  fieldID);
                // The save runs on every postback of the page, whatever control caused it.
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
        private void PopulateDropDown(string selectedID)
        {
            DataTable table = ASPMassFrontend.Users.GetUserFieldValues(fieldID);
            ListItem item;
            foreach(DataRow row in table.Rows)
            {
                item = new ListItem(row["FieldValue"].ToString(), row["FieldValueID"].ToString());
                // IDs are compared as text, so the stored FieldValueID "5" marks the item whose
                // value is "5".
                if (selectedID == row["FieldValueID"].ToString()) item.Selected = true;
                FieldValuedd.Items.Add(item);
            }


        }
        protected void UpdateField()
        {
            // The hosting page must be CyvoRio.Users.AccountInfo, because the cast throws
            // otherwise.
            int userID = ((CyvoRio.Users.AccountInfo)Parent.Page).UserID;
            int fieldValueID = 0;
            // With nothing selected, for example an empty list, fieldValueID stays 0 and 0 is
            // written.
            int.TryParse(FieldValuedd.SelectedValue,out fieldValueID);
            switch (fieldLocation)
            {
                case 1:
                    ASPMassFrontend.Users.UpdateUserOptionFieldValueID(userID, fieldID, fieldValueID);
                    break;
                case 2:
                    ASPMassFrontend.Users.UpdateUserBillingFieldValueID(userID, fieldID, fieldValueID);
                    break;
                case 3:
                    ASPMassFrontend.Users.UpdateUserShippingFieldValueID(userID, fieldID, fieldValueID);
                    break;
            }
        }
    }
}
