/*
 * Renders one order field (option, billing or shipping) from a data row on first load and, on
 * postback, saves the typed value to the order. The row is only supplied when rendering, so the
 * field id and location travel between requests in the two hidden fields. Setting FieldRow marks
 * the control as updated, which makes Page_Load render instead of save.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace CyvoRio.Controls.Orders.Addresses {
    public class TextField : System.Web.UI.UserControl {
        protected Label FieldNamelbl;
        protected Label FieldInfolbl;
        protected HiddenField FieldIDhf;
        protected HiddenField FieldLocationhf;
        protected TextBox FieldValuetb;
        protected RequiredFieldValidator RequiredFieldValidator;
        private DataRow fieldRow;
        private bool updated = false;
        private int fieldID;
        private int fieldLocation;

        protected void Page_Load(object sender, EventArgs e)
        {
			// Renders on first load or when a new row has been set before Page_Load; any other
			// postback saves the value using the ids read back from the hidden fields.
			if(!IsPostBack || updated) {
				SetField();
			} else {
				// A missing or bad value parses to 0, and location 0 matches no case in
				// UpdateField, so nothing is written.
				Int32.TryParse(FieldLocationhf.Value, out fieldLocation);
				Int32.TryParse(FieldIDhf.Value, out fieldID);
				UpdateField();
			}
        }

		public DataRow FieldRow {
			set
			{
				fieldRow = value;
				updated = true;
			}
		}

		public int FieldLocation {
			set
			{
				fieldLocation = value;
			}
		}

		private void SetField() {
			fieldID = Int32.Parse(fieldRow["FieldID"].ToString());
			FieldNamelbl.Text = fieldRow["FieldName"].ToString();
			FieldNamelbl.ToolTip = fieldRow["FieldDescription"].ToString();
			// Only the exact string "True" enables the marker and the validator; any other value
			// leaves them as set in the markup.
			if (fieldRow["FieldRequired"].ToString() == "True") {
				FieldInfolbl.Text = " *";
				RequiredFieldValidator.Enabled = true;
				RequiredFieldValidator.ErrorMessage = fieldRow["FieldName"].ToString() + " is required";
			}

			FieldValuetb.Text = fieldRow["FieldValue"].ToString();
			FieldIDhf.Value = fieldRow["FieldID"].ToString();
			// fieldLocation comes from the FieldLocation setter, so it must be set before this
			// runs or 0 is stored.
			FieldLocationhf.Value = fieldLocation.ToString();
		}

		protected void UpdateField() {
			// The cast throws unless the hosting page is OrderStep2.
			int orderID = ((CyvoRio.Orders.OrderStep2)this.Parent.Page).OrderID;
			string fieldValue = FieldValuetb.Text;

			switch (fieldLocation) {
				case 1:
					ASPMassFrontend.Orders.UpdateOrderOptionFieldValue(orderID, fieldID, fieldValue);
					break;
				case 2:
					ASPMassFrontend.Orders.UpdateOrderBillingFieldValue(orderID, fieldID, fieldValue);
					break;
				case 3:
					ASPMassFrontend.Orders.UpdateOrderShippingFieldValue(orderID, fieldID, fieldValue);
					break;
			}

		}
	}
}
