/*
 * Shows one user field as a check box and saves it back. On the first load it fills the label,
 * tooltip and box from FieldRow and stores the field ID and location in hidden fields; on every
 * postback it reads them back and writes the box state for the user named in the query string.
 */
using System;
using GarlaRix;
using System.Data;

namespace CyvoRio.Admin.Controls.Users
{
	public partial class CheckBoxField : System.Web.UI.UserControl
	{
		DataRow fieldRow;
		int fieldID;
		int fieldLocation;

		protected void Page_Load(object sender, EventArgs e)
		{
			if (!IsPostBack)
			{
				// Load the data in the controls
				 fieldID = int.Parse(fieldRow["FieldID"].ToString());

				FieldNamelbl.Text = fieldRow["FieldName"].ToString();
				FieldNamelbl.ToolTip = fieldRow["FieldDescription"].ToString();
				if (fieldRow["FieldValueID"].ToString() == "1") FieldValuetb.Checked = true;
				FieldIDhf.Value = fieldRow["FieldID"].ToString();
				FieldLocationhf.Value = fieldLocation.ToString();
			}
			else {
				int.TryParse(FieldLocationhf.Value.ToString(),out fieldLocation);
				int.TryParse(FieldIDhf.Value.ToString(),out fieldID);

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
		public int FieldLocation
		{
			set
			{
				fieldLocation = value;
			}
		}

		protected void UpdateField() {

			int userID = int.Parse(Request.QueryString["UserID"]);

			int fieldValueID = 0;
			if (FieldValuetb.Checked) fieldValueID = 1;

			// Location 1 saves to option fields, 2 to billing and 3 to shipping; any other value,
			// including 0 from a failed TryParse, saves nothing.
			switch (fieldLocation)
			{
				case 1:
					AdminUsers.UpdateUserOptionFieldValueID(userID, fieldID, fieldValueID);
					break;
				case 2:
					AdminUsers.UpdateUserBillingFieldValueID(userID, fieldID, fieldValueID);
					break;
				case 3:
					AdminUsers.UpdateUserShippingFieldValueID(userID, fieldID, fieldValueID);
					break;

			}

		}
	}
}
