using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GarlaRix;

namespace CyvoRio.Admin.Controls.Products.Fields
{
    /// <summary>
    /// User control for one product field shown as a drop-down of its defined values.
    /// </summary>
    public class Select : System.Web.UI.UserControl
    {
        private DataRow fieldRow;
        private int fieldID;
        private int selectedField;
        private int productID;
        private bool deletable;

        protected Label FieldName;
        protected DropDownList FieldValues;
        protected HiddenField FieldIDhf;
        protected HiddenField ProdIDhf;
        protected LinkButton Deletebtn;

        /// <summary>
        /// On postback the selected value is saved on every load, not only when it changes.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //check if control has been rendered
            if (IsPostBack)
            {
                //populate varaibles with saved values in case controlis restored from markup
                fieldID = int.Parse(FieldIDhf.Value);
                productID = int.Parse(ProdIDhf.Value);

                UpdateFieldValueID();
            }
            else 
            {
                //populate all label with values passicated during control rendering
                FieldName.Text = fieldRow["FieldName"].ToString();
                fieldID = int.Parse(fieldRow["FieldID"].ToString());
                // TryParse leaves selectedField at 0 when the row has no value, so the placeholder
                // item stays selected.
                int.TryParse(fieldRow["FieldValueID"].ToString(),out selectedField);

                //populate hidden fiels for single control
                FieldIDhf.Value = fieldRow["FieldID"].ToString();
                ProdIDhf.Value = productID.ToString();

                Deletebtn.Visible = deletable;

                PopulateSelect();
            }
        }
        //wrapper for variantRow
        public DataRow FieldRow
        {
            get { return fieldRow; }
            set { fieldRow = value; }
        }

        private void PopulateSelect()
        {
            //get all fileld values for product fied
            DataTable fieldValues = AdminFields.GetFieldValues(fieldID);

            //populate first item
            FieldValues.Items.Clear();
            // Value 0 marks "no selection" and is what gets saved when the placeholder is chosen.
            ListItem item = new ListItem("Select an item", "0");
            FieldValues.Items.Add(item);

            string itemText, itemValue;

            //add single item on the bases of rows returned by last db call
            foreach (DataRow rs in fieldValues.Rows)
            {
                itemValue = rs["FieldValueID"].ToString();
                itemText = rs["FieldValue"].ToString();

                item = new ListItem(itemText, itemValue);
                // int.Parse throws if a field value id is not an integer.
                if (selectedField == int.Parse(itemValue))
                {
                    item.Selected = true;
                }

                FieldValues.Items.Add(item);
            }
        }
        //product id
        public int ProductID
        {
            get { return productID; }
            set { productID = value; }
        }
        //indicates that contrl can be deleted on Delete button
        public bool Deletable
        {
            get { return deletable; }
            set { deletable = value; }
        }

        private void UpdateFieldValueID()
        {
            // Reset first, so a missing or non-numeric selection saves 0.
            selectedField = 0;
            int.TryParse(FieldValues.SelectedValue, out selectedField);
            //calls function in data layer that updates fild value on product basses
            AdminFields.UpdateProductFieldValueID(productID, fieldID, selectedField);
        }

        protected void Deletebtn_Click(object sender, EventArgs e)
        {
            //calls function in data layer that deletes field value for product
            AdminFields.DeleteProductField(productID, fieldID);
            //remove control from its parent
            this.Parent.Controls.Remove(this);
        }
    }
}
