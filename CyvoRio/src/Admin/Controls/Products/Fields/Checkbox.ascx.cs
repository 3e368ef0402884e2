/*
 * User control for one yes/no product field. The parent sets FieldRow and ProductID before the
 * first load. The control then shows the value and stores the field and product IDs in hidden
 * fields. On every postback it reads those IDs back and saves the checkbox as 1 or 0. The delete
 * button removes the field record and then the control itself.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GarlaRix;
using System.Data;

namespace CyvoRio.Admin.Controls.Products.Fields
{
    public partial class Checkbox : System.Web.UI.UserControl
    {
        private DataRow fieldRow;
        private int productID;
        private int fieldID;
        private bool checkedValue = false;
        private bool deletable;

        protected void Page_Load(object sender, EventArgs e)
        {
			// On a postback FieldRow is not needed, because both IDs come back from the hidden
			// fields.
			if (IsPostBack)
			{
				fieldID = int.Parse(FieldIDhf.Value);
				productID = int.Parse(ProdIDhf.Value);
				UpdateFieldValueID();
			}
			else
			{
				// get value
				if (fieldRow["FieldValueID"].ToString() == "1")
					checkedValue = true;

				if (checkedValue) FieldValue.Checked = true;
				FieldName.Text = fieldRow["FieldName"].ToString();
				fieldID = int.Parse(fieldRow["FieldID"].ToString());

				FieldIDhf.Value = fieldRow["FieldID"].ToString();
				ProdIDhf.Value = productID.ToString();

				if (checkedValue) FieldValue.Checked = true;
			}
        }

        public DataRow FieldRow
        {
            get { return fieldRow; }
            set { fieldRow = value; }
        }

        public int ProductID
        {
            get { return productID; }
            set { productID = value; }
        }

        public bool Deletable
        {
            get { return deletable; }
            set { deletable = value; }
        }

        private void UpdateFieldValueID()
        {
            int fieldValueID = 0;

            // Checked saves 1 and unchecked saves 0, on every postback, whether or not the box
            // changed.
            if (FieldValue.Checked)
				fieldValueID = 1;

            AdminFields.UpdateProductFieldValueID(productID, fieldID, fieldValueID);
        }

        protected void Deletebtn_Click(object sender, EventArgs e)
        {
			AdminFields.DeleteProductField(productID, fieldID);
			// The control removes itself from its parent, so it disappears from this response.
			this.Parent.Controls.Remove(this);
        }
    }
}
