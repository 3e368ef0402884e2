/*
 * Binds one yes/no order field to a checkbox and saves its state back to the order on postback. On
 * the first request, or when a parent assigns FieldRow during the current request, SetField fills
 * the label and checkbox from the row. It also stores the field ID and location in hidden fields.
 * On a later postback with no new row, Page_Load reads those hidden fields back, and UpdateField
 * writes 1 or 0 for the order named in the query string.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace CyvoRio.Admin.Controls.Orders.Addresses
{
    public class CheckBoxField : System.Web.UI.UserControl
    {

        private DataRow fieldRow;
        /// <summary>
        /// The FieldRow setter turns this on, so a row supplied during this request is shown
        /// instead of posted values being saved.
        /// </summary>
        private bool updated = false;
        private int fieldID;
        private int fieldLocation;

        protected Label FieldNamelbl;
        protected Label FieldInfolbl;
        protected HiddenField FieldIDhf;
        protected HiddenField FieldLocationhf;
        protected CheckBox FieldValuetb;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack || updated)
            {
                SetField();
            }
            else
            {
                // A missing or non-numeric hidden value leaves 0 here, which matches no case in
                // UpdateField, so nothing is written.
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

        public void SetField()
        {
            fieldID = int.Parse(fieldRow["FieldID"].ToString());
            FieldNamelbl.Text = fieldRow["FieldName"].ToString();
            FieldNamelbl.ToolTip = fieldRow["FieldDescription"].ToString();
            // Only the value "1" checks the box; any other value leaves the checkbox as it already
            // was.
            if (fieldRow["FieldValueID"].ToString() == "1")
                FieldValuetb.Checked = true;

            FieldIDhf.Value = fieldRow["FieldID"].ToString();
            FieldLocationhf.Value = fieldLocation.ToString();
        }

        protected void UpdateField()
        {
            // int.Parse throws when OrderID is missing from the query string or is not a whole
            // number.
            int orderID = int.Parse(Request.QueryString["OrderID"]);
            int yesNo = 0;
            if (FieldValuetb.Checked) yesNo = 1;
            // Location 1 writes an option field, 2 a billing field and 3 a shipping field; any
            // other location saves nothing.
            switch (fieldLocation)
            {
                case 1:
                    GarlaRix.AdminOrders.UpdateOrderOptionFieldValueID(orderID, fieldID, yesNo);
                    break;
                case 2:
                    GarlaRix.AdminOrders.UpdateOrderBillingFieldValueID(orderID, fieldID, yesNo);
                    break;
                case 3:
                    GarlaRix.AdminOrders.UpdateOrderShippingFieldValueID(orderID, fieldID, yesNo);
                    break;
            }
        }
    }
}
