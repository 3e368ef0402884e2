/*
 * Binds one selectable order field to a drop-down and saves the chosen value to the order on
 * postback. SetField runs on the first request, or when a parent assigns FieldRow during this
 * request. It fills the list with the field's values and stores the field ID and location in
 * hidden fields. On a later postback with no new row, Page_Load restores both from the hidden
 * fields, and UpdateField writes the selected value ID for the order held by the OrderStep2 page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace CyvoRio.Controls.Orders.Addresses
{
    public class SelectBox : System.Web.UI.UserControl
    {
        private DataRow fieldRow;
        private bool updated = false;
        private int fieldID;
        private int fieldLocation;

        protected Label FieldNamelbl;
        protected Label FieldInfolbl;
        protected HiddenField FieldIDhf;
        protected HiddenField FieldLocationhf;
        protected DropDownList FieldValuedd;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack || updated)
            {
                SetField();
            }
            else
            {
                // A missing or non-numeric hidden value leaves 0, which matches no case in
                // UpdateField, so nothing is saved.
                int.TryParse(FieldLocationhf.Value.ToString(), out fieldLocation);
                int.TryParse(FieldIDhf.Value.ToString(), out fieldID);
                UpdateField();
            }
        }

        public DataRow FieldRow
        {
            set
            {
                fieldRow = value;
                updated = true;
            }
        }

        public int FieldLocation
        {
            set { fieldLocation = value; }
        }

        private void SetField()
        {
            // fieldID has to be set before PopulateDropDown, which loads the values for this field
            // ID.
            fieldID = int.Parse(fieldRow["FieldID"].ToString());
            FieldNamelbl.Text = fieldRow["FieldName"].ToString();
            FieldNamelbl.ToolTip = fieldRow["FieldDescription"].ToString();
            PopulateDropDown(fieldRow["FieldValueID"].ToString());
            FieldIDhf.Value = fieldRow["FieldID"].ToString();
            FieldLocationhf.Value = fieldLocation.ToString();
        }

        private void PopulateDropDown(string selectedID)
        {
            DataTable fieldValuesTable = ASPMassFrontend.Users.GetUserFieldValues(fieldID);
            ListItem li;
            foreach (DataRow row in fieldValuesTable.Rows)
            {
                li = new ListItem(row["FieldValue"].ToString(), row["FieldValueID"].ToString());
                // The item whose FieldValueID equals the stored one is preselected, so a stored
                // "5" selects the item valued "5".
                if (selectedID == row["FieldValueID"].ToString()) li.Selected = true;
                FieldValuedd.Items.Add(li);
            }
        }

        protected void UpdateField()
        {
            // The cast requires the hosting page to be OrderStep2, which supplies the order ID.
            int orderID = ((CyvoRio.Orders.OrderStep2)this.Parent.Page).OrderID;
            int fieldValueID = 0;
            // An empty or non-numeric selection leaves 0.
            int.TryParse(FieldValuedd.SelectedValue, out fieldValueID);
            // Location 1 saves an option field, 2 a billing field and 3 a shipping field; any
            // other value saves nothing.
            switch (fieldLocation)
            {
                case 1:
                    ASPMassFrontend.Orders.UpdateOrderOptionFieldValueID(orderID, fieldID, fieldValueID);
                    break;
                case 2:
                    ASPMassFrontend.Orders.UpdateOrderBillingFieldValueID(orderID, fieldID, fieldValueID);
                    break;
                case 3:
                    ASPMassFrontend.Orders.UpdateOrderShippingFieldValueID(orderID, fieldID, fieldValueID);
                    break;
            }
        }
    }
}
