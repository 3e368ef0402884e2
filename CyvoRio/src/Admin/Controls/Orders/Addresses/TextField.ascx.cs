/*
 * Edits one order field in a text box. A parent sets FieldRow, and usually FieldLocation, before
 * Load; Page_Load then fills the name, required marker, validator and text box, and writes the
 * field id and location into hidden fields. On a later postback with no new row, the id and
 * location are read back from those hidden fields, and UpdateField writes the box's text to the
 * order through AdminOrders.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CyvoRio.Admin.Controls.Orders.Addresses
{
    /// <summary>
    /// Text order field. On first load or a fresh row it displays the value; on a postback it
    /// saves the text back to the order.
    /// </summary>
    public partial class TextField : System.Web.UI.UserControl
    {
        private DataRow fieldRow;
        /// <summary>
        /// Set only by the FieldRow setter; it makes Page_Load redisplay the row even on a
        /// postback, so nothing is saved on that request.
        /// </summary>
        private bool updated = false;
        private int fieldID;
        private int fieldLocation;

        protected void Page_Load(object sender, EventArgs e)
        {
            // On a first request fieldRow must already be set, or SetField throws on the null row.
            if (!IsPostBack || updated)
            {
                SetField();
            }
            else
            {
                // A failed parse leaves 0, which makes UpdateField save nothing.
                int.TryParse(FieldLocationhf.Value, out fieldLocation);
                int.TryParse(FieldIDhf.Value, out fieldID);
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
            fieldID = int.Parse(fieldRow["FieldID"].ToString());
            FieldNamelbl.Text = fieldRow["FieldName"].ToString();
            FieldNamelbl.ToolTip = fieldRow["FieldDescription"].ToString();
            // The flag is compared as text, so only a value that prints as "True", such as a
            // boolean true, enables the validator.
            if (fieldRow["FieldRequired"].ToString() == "True")
            {
                FieldInfolbl.Text = " *";
                RequiredFieldValidator.Enabled = true;
                RequiredFieldValidator.ErrorMessage = fieldRow["FieldName"].ToString() + " is required";
            }

            FieldValuetb.Text = fieldRow["FieldValue"].ToString();
            FieldIDhf.Value = fieldRow["FieldID"].ToString();
            // Holds the value given through FieldLocation before Load, or 0 if none was given.
            FieldLocationhf.Value = fieldLocation.ToString();
        }

        protected void UpdateField()
        {
            // Needs a numeric OrderID in the query string, or the parse throws.
            int orderID = int.Parse(Request.QueryString["OrderID"]);
            string fieldValue = FieldValuetb.Text;
            // Location 1 is options, 2 billing, 3 shipping; any other value saves nothing.
            switch (fieldLocation)
            {
                case 1:
                    GarlaRix.AdminOrders.UpdateOrderOptionFieldValue(orderID, fieldID, fieldValue);
                    break;
                case 2:
                    GarlaRix.AdminOrders.UpdateOrderBillingFieldValue(orderID, fieldID, fieldValue);
                    break;
                case 3:
                    GarlaRix.AdminOrders.UpdateOrderShippingFieldValue(orderID, fieldID, fieldValue);
                    break;
            }
        }
    }
}
