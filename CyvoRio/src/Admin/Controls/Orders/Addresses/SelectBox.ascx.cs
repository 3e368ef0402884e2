/*
 * Shows one address field of an order as a drop-down and saves the chosen value back to the order.
 * A parent sets FieldRow and FieldLocation. On the first request, or whenever FieldRow was set
 * before Load, SetField fills the label, the list and the hidden fields. On other postbacks the
 * field and location IDs come back from the hidden fields, and UpdateField writes the selection.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ASPMAssBase;
using ASPMassFrontend;
using GarlaRix;

namespace CyvoRio.Admin.Controls.Orders.Addresses
{
    public partial class SelectBox : System.Web.UI.UserControl
    {
        /// <summary>
        /// Turns true when FieldRow is assigned, which forces a refill even on postback.
        /// </summary>
        private bool updated = false;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack || updated)
            {
                SetField();
            }
            else
            {
                // TryParse leaves 0 on bad input, and a location of 0 matches no case in
                // UpdateField, so nothing is saved.
                int.TryParse(FieldLocationhf.Value.ToString(), out fieldLocation);
                int.TryParse(FieldIDhf.Value.ToString(), out fieldID);
                UpdateField();
            }
        }

        private DataRow fieldRow;
        public DataRow FieldRow
        {
            set
            {
                fieldRow = value;
                updated = true;
            }
        }

        private int fieldID;
        private int fieldLocation;
        public int FieldLocation
        {
            set
            {
                fieldLocation = value;
            }
        }

        private void SetField()
        {
            // fieldID must be set here because PopulateDropDown queries the values by it.
            fieldID = int.Parse(fieldRow["FieldID"].ToString());
            FieldNamelbl.Text = fieldRow["FieldName"].ToString();
            FieldNamelbl.ToolTip = fieldRow["FieldDescription"].ToString();            
            PopulateDropDown(fieldRow["FieldValueID"].ToString());
            FieldIDhf.Value = fieldRow["FieldID"].ToString();
            // Stores whatever FieldLocation was set to before Load; if it was never set, this is
            // 0.
            FieldLocationhf.Value = fieldLocation.ToString();
        }

        private void PopulateDropDown(string selectedID)
        {
            DataTable data = AdminUsers.GetUserFieldValues(fieldID);
            ListItem item;
            foreach (DataRow fieldValueRow in data.Rows)
            {
                item = new ListItem(fieldValueRow["FieldValue"].ToString(), fieldValueRow["FieldValueID"].ToString());
                // The item is selected by string match, so the stored ID must equal the list
                // value's text.
                if (selectedID == fieldValueRow["FieldValueID"].ToString())
                    item.Selected = true;
                FieldValuedd.Items.Add(item);
            }
        }

        protected void UpdateField()
        {
            // Throws if the page URL lacks a numeric OrderID.
            int orderid = int.Parse(Request.QueryString["OrderID"]);
            int fieldValueId = 0;
            int.TryParse(FieldValuedd.SelectedValue, out fieldValueId);

            // Location 1 updates the option fields, 2 the billing fields and 3 the shipping
            // fields; any other value saves nothing.
            switch (fieldLocation)
            {
                case 1:
                    AdminOrders.UpdateOrderOptionFieldValueID(orderid, fieldID, fieldValueId);
                    break;
                case 2:
                    AdminOrders.UpdateOrderBillingFieldValueID(orderid, fieldID, fieldValueId);
                    break;
                case 3:
                    AdminOrders.UpdateOrderShippingFieldValueID(orderid, fieldID, fieldValueId);
                    break;

            }
        }

    }
}
