/*
 * Admin page that shows a product's specification and field editors, one pair for each category
 * the product belongs to, plus an extra fields editor named Other. The product comes from the
 * ProductID query string. Its name and code are reloaded on every request, but the per-category
 * user controls are created and added to the DynamicControlsPlaceholder panels only on the first
 * request. Adding an Other field stores an empty value for it and redirects back to this page, so
 * the fresh request builds the controls again and the new field shows.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DBauer.Web.UI.WebControls;
using ASPMAssBase;
using ASPMassFrontend;
using GarlaRix;

namespace CyvoRio.Admin.Catalog.Products
{
    public class ProductSpecifications : System.Web.UI.Page
    {
        protected Label ProductName;
        protected Label ProductCode;
        protected DynamicControlsPlaceholder CategoriesPanel;
        protected DynamicControlsPlaceholder FieldsPanel;
        protected DropDownList OtherFieldsdd;
        protected SqlDataSource OtherFieldsDS;
        protected LinkButton AddOtherFieldbtn;
        protected DynamicControlsPlaceholder OtherFieldsPanel;
        protected Button UpdateSpecsbtn;

        protected int productID;
        private DataRow productData;
        private DataTable productCategories;

        public new Master Master
        {
            get { return (Master)base.Master; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Master.CheckLogedIn();
            Master.SetSectionName("Products");

            // Without a ProductID the response ends, and a non-numeric value makes int.Parse
            // throw.
            if (string.IsNullOrEmpty(Request.QueryString["ProductID"]))
            {
                Response.End();
            }
            else
            {
                productID = int.Parse(Request.QueryString["ProductID"]);
            }

            if (!IsPostBack)
            {
                PopulateCategories();
            }

            PopulateProductData();

        }

        private void PopulateProductData()
        {
            DataTable dt = AdminProducts.GetProductGeneralDetails(productID);
            // Only the first row is used, and an empty result makes Rows[0] throw.
            productData = dt.Rows[0];

            ProductName.Text = productData["ProductName"].ToString();
            ProductCode.Text = productData["ProductCode"].ToString();
        }

        private void PopulateCategories()
        {
            productCategories = AdminProducts.GetProductCategories(productID);
            int catID;
            string catName;

            foreach (DataRow dr in productCategories.Rows)
            {
                catName = dr["CategoryName"].ToString();
                catID = int.Parse(dr["CategoryID"].ToString());

                // Each category gets two controls whose IDs carry the category ID, so category 7
                // yields ProdCat_7 and ProdFieldCat_7 and the IDs stay unique within each panel.
                CyvoRio.Admin.Controls.Products.Specifications.Category specs = (CyvoRio.Admin.Controls.Products.Specifications.Category)Page.LoadControl("~/Admin/Controls/Products/Specifications/Category.ascx");

                specs.CategoryID = catID;
                specs.ProductID = productID;
                specs.CategoryName = catName;
                specs.ID = "ProdCat_" + catID.ToString();
                CategoriesPanel.Controls.Add(specs);


                CyvoRio.Admin.Controls.Products.Fields.Category fields = (CyvoRio.Admin.Controls.Products.Fields.Category)Page.LoadControl("~/Admin/Controls/Products/Fields/Category.ascx");

                fields.CategoryID = catID;
                fields.ProductID = productID;
                fields.CategoryName = catName;
                fields.ID = "ProdFieldCat_" + catID.ToString();
                FieldsPanel.Controls.Add(fields);
            }

            CyvoRio.Admin.Controls.Products.Fields.Category othersFields = (CyvoRio.Admin.Controls.Products.Fields.Category)Page.LoadControl("~/Admin/Controls/Products/Fields/Category.ascx");

            // CategoryID 0 marks this extra fields control, which is shown under the name Other,
            // apart from the per-category ones.
            othersFields.CategoryID = 0;
            othersFields.ProductID = productID;
            othersFields.CategoryName = "Other";
            othersFields.ID = "OtherFieldsUC";
            OtherFieldsPanel.Controls.Add(othersFields);

        }

        protected void UpdateButton_Click(object sender, EventArgs e)
        {


        }

        protected void AddOtherFieldbtn_Click(object sender, EventArgs e)
        {
            int fieldID = int.Parse(OtherFieldsdd.SelectedValue);
            // An empty string is stored as the field's value. The redirect then issues a new GET,
            // which counts as a first load, so PopulateCategories runs again and shows the added
            // field.
            AdminFields.UpdateProductFieldValue(productID, fieldID, "");

            Response.Redirect("ProductSpecifications.aspx?ProductID=" + productID.ToString());
        }
    }
}
