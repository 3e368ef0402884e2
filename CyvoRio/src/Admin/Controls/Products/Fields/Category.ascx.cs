/*
 * Lists the editable fields of one product within one category, loading one user control per
 * field. Page_Load runs only on the first request: it shows the category name and calls
 * PopulateWithFields. CategoryID, CategoryName and ProductID must therefore be assigned before the
 * control loads. PopulateWithFields picks the field rows and hands each one to an Add method
 * chosen by field type. Each Add method loads its control, passes it the row, the product ID and
 * the shared deletable flag, and adds it to FieldsPanel.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DBauer.Web.UI.WebControls;

namespace CyvoRio.Admin.Controls.Products.Fields
{
    public class Category : System.Web.UI.UserControl
    {
        protected Label CategoryNamelbl;
        protected DynamicControlsPlaceholder FieldsPanel;

        private int categoryID;
        private string categoryName;
        private int productID;
        /// <summary>
        /// Read by every Add method; it becomes true only when the fields outside any category are
        /// listed.
        /// </summary>
        private bool deletable = false;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                CategoryNamelbl.Text = categoryName;
                PopulateWithFields();
            }
        }

        public int CategoryID
        {
            get { return categoryID; }
            set { categoryID = value; }
        }

        public string CategoryName
        {
            get { return categoryName; }
            set { categoryName = value; }
        }

        public int ProductID
        {
            get { return productID; }
            set { productID = value; }
        }

        public void PopulateWithFields()
        {
            DataTable fieldTable;
            // A category ID of 0 or less selects the product's fields that belong to no category,
            // and only those are marked deletable.
            if (categoryID > 0)
                fieldTable = GarlaRix.AdminFields.GetProductIDCategoriesFields(categoryID, productID);
            else
            {
                fieldTable = GarlaRix.AdminFields.GetProductOtherFields(productID);
                // Set before the loop so every control created below gets the same value.
                deletable = true;
            }
            foreach (DataRow row in fieldTable.Rows)
            {
                // Types 1 to 4 map to text, checkbox, select and multiselect controls; any other
                // type is skipped and gets no control. int.Parse throws if FieldType is not a
                // whole number.
                switch (int.Parse(row["FieldType"].ToString()))
                {
                    case 1:
                        AddTextField(row);
                        break;
                    case 2:
                        AddCheckBoxFields(row);
                        break;
                    case 3:
                        AddSelectFields(row);
                        break;
                    case 4:
                        AddMultiSelectFields(row);
                        break;
                }
            }
        }

        public void AddTextField(DataRow row)
        {
            Textbox fieldUC = (Textbox)LoadControl("~/Admin/Controls/Products/Fields/Textbox.ascx");
            fieldUC.FieldRow = row;
            fieldUC.Deletable = deletable;
            fieldUC.ProductID = productID;
            // The control ID carries the field ID, so field 42 gives "fieldUC_42" and sibling
            // controls in the panel get distinct IDs.
            fieldUC.ID = "fieldUC_" + row["FieldID"].ToString();
            FieldsPanel.Controls.Add(fieldUC);
        }

        public void AddCheckBoxFields(DataRow row)
        {
            Checkbox fieldUC = (Checkbox)LoadControl("~/Admin/Controls/Products/Fields/Checkbox.ascx");
            fieldUC.FieldRow = row;
            fieldUC.ProductID = productID;
            fieldUC.Deletable = deletable;
            fieldUC.ID = "fieldUC_" + row["FieldID"].ToString();
            FieldsPanel.Controls.Add(fieldUC);
        }

        public void AddSelectFields(DataRow row)
        {
            Select fieldUC = (Select)LoadControl("~/Admin/Controls/Products/Fields/Select.ascx");
            fieldUC.FieldRow = row;
            fieldUC.ProductID = productID;
            fieldUC.Deletable = deletable;
            fieldUC.ID = "fieldUC_" + row["FieldID"].ToString();
            FieldsPanel.Controls.Add(fieldUC);
        }

        public void AddMultiSelectFields(DataRow row)
        {
            Multiselect fieldUC = (
                Multiselect)LoadControl("~/Admin/Controls/Products/Fields/Multiselect.ascx");
            fieldUC.FieldRow = row;
            fieldUC.ProductID = productID;
            fieldUC.Deletable = deletable;
            fieldUC.ID = "fieldUC_" + row["FieldID"].ToString();
            FieldsPanel.Controls.Add(fieldUC);
        }
    }
}
