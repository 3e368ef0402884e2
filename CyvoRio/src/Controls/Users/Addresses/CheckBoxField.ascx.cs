/*
 * Edits one checkbox-valued address field of a user account. On the first request it fills the
 * label, tooltip and checkbox from FieldRow and stores the field ID and location in hidden fields.
 * On every postback it reads those back and saves the checkbox as 1 or 0 through the
 * ASPMassFrontend.Users method chosen by location. The hosting page must be a
 * CyvoRio.Users.AccountInfo, whose UserID names the user.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace CyvoRio.Controls.Users.Addresses
{
	public class CheckBoxField : System.Web.UI.UserControl
	{
		protected Label FieldNamelbl;
		protected Label FieldInfolbl;
		protected HiddenField FieldIDhf;
		protected HiddenField FieldLocationhf;
		protected CheckBox FieldValuetb;
		private DataRow fieldRow;
		private int fieldID;
		private int fieldLocation;

        protected void Page_Load(object sender, EventArgs e)
        {
			// FieldRow must be set before the first load; postbacks never read it and rely on the
			// hidden fields instead.
			if (!IsPostBack) {
				fieldID = Int32.Parse(fieldRow["FieldID"].ToString());
				FieldNamelbl.Text = fieldRow["FieldName"].ToString();
				FieldNamelbl.ToolTip = fieldRow["FieldDescription"].ToString();
				// Only the value "1" checks the box; anything else leaves its current state.
				if (fieldRow["FieldValueID"].ToString() == "1")
					FieldValuetb.Checked = true;

				FieldIDhf.Value = fieldRow["FieldID"].ToString();
				FieldLocationhf.Value = fieldLocation.ToString();
			} else {
				// An unparseable hidden value leaves 0, and location 0 then saves nothing.
				Int32.TryParse(FieldLocationhf.Value.ToString(),out fieldLocation);
				Int32.TryParse(FieldIDhf.Value.ToString(), out fieldID);
				UpdateField();
			}
        }

		public DataRow FieldRow {
			set
			{
				fieldRow = value;
			}
		}

		public int FieldLocation {
			set
			{
				fieldLocation = value;
			}
		}

		protected void UpdateField() {
			// Casting the page throws if this control is hosted anywhere other than AccountInfo.
			int userID = ((CyvoRio.Users.AccountInfo)this.Parent.Page).UserID;
			int fieldValue = 0;
			if (FieldValuetb.Checked) fieldValue = 1;

			// Location 1 calls the option update, 2 billing and 3 shipping; other values save
			// nothing.
			switch (fieldLocation) {
				case 1:
					ASPMassFrontend.Users.UpdateUserOptionFieldValueID(userID, fieldID, fieldValue);
					break;
				case 2:
					ASPMassFrontend.Users.UpdateUserBillingFieldValueID(userID, fieldID, fieldValue);
					break;
				case 3:
					ASPMassFrontend.Users.UpdateUserShippingFieldValueID(userID, fieldID, fieldValue);
					break;
			}

		}
	}
}
