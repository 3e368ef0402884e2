/*
 * Edits one product field value in the admin. On first render it copies a row supplied by the host
 * into a label, a text box and two hidden fields. On every postback it rebuilds the product and
 * field IDs from those hidden fields and writes the text box value back through AdminFields. The
 * delete link removes the field record and then drops this control from its parent.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using GarlaRix;
using System.Collections.Generic;
using ASPMassFrontend;

namespace CyvoRio.Admin.Controls.Products.Fields
{
    public partial class Textbox : System.Web.UI.UserControl
    {
        DataRow fieldRow;
        private int productID;
        private int fieldID;
        private bool deletable=false;

        protected void Page_Load(object sender, EventArgs e) {
            if (IsPostBack) {
                // Instance fields start fresh on each request, so the IDs come back from the
                // hidden fields written on first render. The save runs in Page_Load, before any
                // click handler, so it also runs on a delete postback.
                fieldID = int.Parse(FieldIDhf.Value);
                productID = int.Parse(ProdIDhf.Value);
                UpdateFieldValue();
            }
            else {
                FieldName.Text = fieldRow["FieldName"].ToString();
                fieldID = int.Parse(fieldRow["FieldID"].ToString());
                FieldIDhf.Value = fieldRow["FieldID"].ToString();
                ProdIDhf.Value = productID.ToString();
                FieldValue.Text = fieldRow["FieldValue"].ToString();
                Deletebtn.Visible = deletable;
            }
        }

        public DataRow FieldRow 
        {
            get { return fieldRow; }
            set { fieldRow = value; }
        }

        public int ProductID {
            get { return productID; }
            set { productID = value; }
        }

        public bool Deletable 
        {
            get { return deletable; }
            set { deletable = value; }
        }

        private void UpdateFieldValue() {
            string updatedValue = FieldValue.Text;
            GarlaRix.AdminFields.UpdateProductFieldValue(productID, fieldID, updatedValue);
        }

        protected void Deletebtn_Click(object sender, EventArgs e) {
            GarlaRix.AdminFields.DeleteProductField(productID, fieldID);
            this.Parent.Controls.Remove(this);
        }
    }
}
