/*
 * Edits one checkbox-valued address field of an order. On the first request, or whenever a host
 * has just set FieldRow, it fills the label, tooltip and checkbox from the row and stores the
 * field ID and location in hidden fields. On other postbacks it reads those back and saves the
 * checkbox as 1 or 0 through the ASPMassFrontend.Orders method chosen by location. The hosting
 * page must be a CyvoRio.Orders.OrderStep2, whose OrderID names the order.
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
    public class CheckBoxField : System.Web.UI.UserControl {
        private DataRow fieldRow;
        /// <summary>
        /// Set by the FieldRow setter, so a freshly supplied row is shown rather than saved on a
        /// postback.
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
			if(!IsPostBack || updated) {
				SetField();
			} else {
				// The hidden fields carry the ID and location across postbacks because fieldRow is
				// not kept; an unparseable value leaves 0.
				Int32.TryParse(FieldLocationhf.Value.ToString(),out fieldLocation);
				Int32.TryParse(FieldIDhf.Value.ToString(), out fieldID);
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
		public void SetField() {
			fieldID = Int32.Parse(fieldRow["FieldID"].ToString());
			FieldNamelbl.Text = fieldRow["FieldName"].ToString();
			FieldNamelbl.ToolTip = fieldRow["FieldDescription"].ToString();
			// Only the value "1" checks the box; anything else leaves its current state.
			if (fieldRow["FieldValueID"].ToString() == "1") FieldValuetb.Checked = true;

			FieldIDhf.Value = fieldRow["FieldID"].ToString();
			FieldLocationhf.Value = fieldLocation.ToString();
		}

		protected void UpdateField() {
			// Casting the page throws if this control is hosted anywhere other than OrderStep2.
			int orderID = ((CyvoRio.Orders.OrderStep2)this.Parent.Page).OrderID;
			int fieldValue = 0;
			if (FieldValuetb.Checked) fieldValue = 1;

			// Location 1 calls the option update, 2 billing and 3 shipping; any other location
			// saves nothing.
			switch (fieldLocation) {
				case 1:
					ASPMassFrontend.Orders.UpdateOrderOptionFieldValueID(orderID, fieldID, fieldValue);
					break;
				case 2:
					ASPMassFrontend.Orders.UpdateOrderBillingFieldValueID(orderID, fieldID, fieldValue);
					break;
				case 3:
					ASPMassFrontend.Orders.UpdateOrderShippingFieldValueID(orderID, fieldID, fieldValue);
					break;
			}

		}
	}
}
