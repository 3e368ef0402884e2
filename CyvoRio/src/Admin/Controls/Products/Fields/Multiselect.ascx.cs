/*
 * Shows one product field as a list box of its possible values, with those already chosen for the
 * product preselected. On every postback it writes the list box's selection back to the product.
 * On the first request the host must set FieldRow and ProductID before Page_Load runs. Their IDs
 * are stored in hidden fields, and on postbacks Page_Load reads them back from there rather than
 * from FieldRow.
 */
namespace CyvoRio.Admin.Controls.Products.Fields
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Xml.Linq;
    using GarlaRix;

    public class Multiselect : System.Web.UI.UserControl
    {
        private DataRow fieldRow;
        private int fieldID;
        private int productID;
        private bool deletable;

        protected Label FieldName;
        protected ListBox FieldValues;
        protected HiddenField FieldIDhf;
        protected HiddenField ProdIDhf;
        protected LinkButton Deletebtn;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Every postback, whatever caused it, rewrites the product's values for this field
            // from the list box. This happens before any click handler runs, Deletebtn_Click
            // included.
            if (IsPostBack)
            {

                fieldID = int.Parse(FieldIDhf.Value);
                productID = int.Parse(ProdIDhf.Value);
                UpdateFieldValueID();
            }
            else
            {

                FieldName.Text = fieldRow["FieldName"].ToString();
                fieldID = int.Parse(fieldRow["FieldID"].ToString());
                FieldIDhf.Value = fieldRow["FieldID"].ToString();
                ProdIDhf.Value = productID.ToString();

                PopulateSelect();
            }
        }

        public DataRow FieldRow
        {
            get { return fieldRow; }
            set { fieldRow = value; }
        }

        /// <summary>
        /// Each value row becomes a list item that shows the value text and carries its
        /// FieldValueID as the item value. An item is preselected only when exactly one of the
        /// product's selected rows has that ID. For ID 5 the filter reads "FieldValueID = 5".
        /// </summary>
        private void PopulateSelect()
        {

            DataTable dt = AdminFields.GetFieldValues(fieldID);

            DataTable selected = AdminFields.GetProductSelectedFieldsIDs(productID);

            ListItem li;
            string valueName;
            string valueId;
            foreach (DataRow value in dt.Rows)
            {
                valueId = value["FieldValueID"].ToString();
                valueName = value["FieldValue"].ToString();
                li = new ListItem(valueName, valueId);

                if (selected.Select("FieldValueID = " + valueId).Length == 1)
                    li.Selected = true;

                FieldValues.Items.Add(li);
            }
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
            // Clears this field's values on the product, keeping the field on it, then adds back
            // each item that is selected.
            AdminFields.DeleteProductField(productID, fieldID);
            AdminFields.UpdateProductFieldValue(productID, fieldID, "");
            int fieldValueID;
            foreach (ListItem li in FieldValues.Items)
            {
                if (li.Selected)
                {
                    fieldValueID = int.Parse(li.Value);
                    AdminFields.AddProductsField(productID, fieldValueID);
                }
            }
        }

        /// <summary>
        /// Deletes the field from the product and removes this control from its parent's collection
        /// for the rest of this request.
        /// </summary>
        protected void Deletebtn_Click(object sender, EventArgs e)
        {
            AdminFields.DeleteProductField(productID, fieldID);

            this.Parent.Controls.Remove(this);
        }
    }
}
