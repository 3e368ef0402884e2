/*
 * Shows one configurable user field as a labelled dropdown and saves the chosen value for the user
 * named by the UserID query string. On the first request the parent must already have set FieldRow
 * and FieldLocation. The control then fills its label and list from that row and stores the field
 * ID and location in hidden fields. On a postback it reads both back from those hidden fields and
 * writes the current selection through UpdateField. UpdateField picks the option, billing or
 * shipping update by location.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;


namespace CyvoRio.Admin.Controls.Users
{
    public partial class SelectBox :System.Web.UI.UserControl
    {
        /// <summary>
        /// Read only on the first request, so on postbacks it is not needed and may be null.
        /// </summary>
        private DataRow fieldRow;
        private Int32 fieldID;
        private Int32 fieldLocation;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // fieldID has to be set before PopulateDropDown, which loads the value list for
                // that field ID.
                fieldID =Int32.Parse( fieldRow["FieldID"].ToString());
                FieldNamelbl.Text = fieldRow["FieldName"].ToString();
                FieldNamelbl.ToolTip = fieldRow["FieldDescription"].ToString();

                PopulateDropDown(fieldRow["FieldValueID"].ToString());

                FieldIDhf.Value = fieldRow["FieldID"].ToString();
                // Kept in hidden fields because fieldID and fieldLocation are plain fields that
                // are lost between requests.
                FieldLocationhf.Value = fieldLocation.ToString();
            }
            else
            {
                // An empty or non-numeric hidden value leaves 0, and location 0 matches no case in
                // UpdateField, so nothing is saved.
                Int32.TryParse(FieldLocationhf.Value.ToString(), out fieldLocation);
                Int32.TryParse(FieldIDhf.Value.ToString(), out fieldID);
                // Every postback saves the selection, whichever control caused it.
                UpdateField();
            }
        }

        public DataRow FieldRow
        {
            set
            {
                fieldRow = value;
            }
        }

        public Int32 FieldLocation
        {
            set
            {
                fieldLocation = value;
            }
        }
        /// <summary>
        /// Adds one item per value row, with FieldValue as text and FieldValueID as value. It marks
        /// the item whose ID text equals selectedID, so "7" selects the row with FieldValueID 7.
        /// Items are appended, so a second call would list every value twice.
        /// </summary>
        private void PopulateDropDown(String selectedID)
        {
            DataTable fieldValuesTable = GarlaRix.AdminUsers.GetUserFieldValues(fieldID);
            ListItem item;
            foreach (DataRow row in fieldValuesTable.Rows)
            {
                item = new ListItem(row["FieldValue"].ToString(), row["FieldValueID"].ToString());
                if (selectedID == row["FieldValueID"].ToString())
                    item.Selected = true;
                FieldValuedd.Items.Add(item);
            }
        }

        protected void UpdateField()
        {
            // int.Parse throws if UserID is missing from the query string or is not a number.
            Int32 userID = Int32.Parse(Request.QueryString["UserID"]);
            Int32 value = 0;
            // An empty selection is saved as 0.
            Int32.TryParse(FieldValuedd.SelectedValue, out value);
            // Locations other than 1, 2 and 3 save nothing.
            switch (fieldLocation)
            {
                case 1:
                    GarlaRix.AdminUsers.UpdateUserOptionFieldValueID(userID, fieldID, value);
                    break;
                case 2:
                    GarlaRix.AdminUsers.UpdateUserBillingFieldValueID(userID, fieldID, value);
                    break;
                case 3:
                    GarlaRix.AdminUsers.UpdateUserShippingFieldValueID(userID, fieldID, value);
                    break;
            }

        }

    }
}
