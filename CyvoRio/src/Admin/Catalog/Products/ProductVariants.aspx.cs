/*
 * Builds an admin page that shows one product's variants and options as user controls, one control
 * per row returned for the product ID in the query string. Page_Load reads that ID into productID.
 * On the first request, PopulateVariants and PopulateOptions fetch the rows and switch on each
 * row's type number to pick one of six control kinds. Each control is added to VariantsPanel or
 * OptionsPanel with productID, its row and an ID built from the row's key. The two grid handlers
 * link a new variant or option, rebind their grid and add that one row's control during the
 * postback.
 */
namespace CyvoRio.Admin.Catalog.Products
{
    #region Using Derectives

    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Data;
    using GarlaRix;

    #endregion

    public class ProductVariants : System.Web.UI.Page
    {
        /// <summary>
        /// Product whose variants and options are shown. It is set from the query string on every
        /// request, postbacks included, before any event handler reads it.
        /// </summary>
        protected int productID;

        protected Label ProductName;
        protected Label ProductCode;
        protected GridView VariantsGrid;
        protected SqlDataSource VariantsDS;
        protected DBauer.Web.UI.WebControls.DynamicControlsPlaceholder VariantsPanel;
        protected GridView OptionsGV;
        protected SqlDataSource OptionsDS;
        protected DBauer.Web.UI.WebControls.DynamicControlsPlaceholder OptionsPanel;

        /// <summary>
        /// Typed access to the page's master; the cast throws if the page runs under a master page
        /// of another type.
        /// </summary>
        public Master Master
        {
            get { return (Master)base.Master; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            this.Master.CheckLogedIn();
            this.Master.SetSectionName("Products");
            
            // A missing or empty ProductID ends the response before anything is loaded; a present
            // but non-numeric value makes int.Parse throw instead.
            if (string.IsNullOrEmpty(Request.QueryString["ProductID"]))
            {
                Response.End();
            }
            else
            {
                productID = int.Parse(Request.QueryString["ProductID"]);
            }

            // Controls are built here only on the first request. On postbacks this page does not
            // rebuild them, and the grid handlers below add only the one new control.
            if (!IsPostBack)
            {
                PopulateVariants();
                PopulateOptions();
            }            
        }

        #region Variants
        /// <summary>
        /// Fetches the product's variant rows and adds one control per row, in the table's row
        /// order. The type number picks the control: 1 Textbox, 2 Checkbox, 3 SelectBox, 4
        /// MultiSelectBox, 5 SelectBoxSource, 6 MultiSelectBoxSource. Any other number adds nothing
        /// for that row, and an empty table adds no controls.
        /// </summary>
        private void PopulateVariants()
        {

            DataTable dt = AdminProducts.GetProductVariants(productID);

            foreach (DataRow row in dt.Rows)
            {

                // Parsing the text form accepts any column type whose text is an integer; a null
                // value prints as an empty string, and int.Parse then throws.
                switch (int.Parse(row["VariantTypeID"].ToString()))
                {
                    case 1:
                        
                        AddVariantFieldBoc(row);
                        break;

                    case 2:

                        AddVariantCheckBox(row);
                        break;

                    case 3:

                        AddVariantSelect(row);
                        break;

                    case 4:
                        
                        AddVariantMultiSelect(row);
                        break;

                    case 5:

                        AddVariantSelectSourceDataRow(row);
                        break;

                    case 6:
                        
                        AddVariantMultiSelectSource(row);
                        break;

                }
            }
        }

        /// <summary>
        /// Each AddVariant method follows the same steps: load the .ascx, cast it to its class,
        /// hand it productID and the row, and set its ID to "Variant_" plus VariantID. For example,
        /// VariantID 17 gives "Variant_17", so the ID is the same on every request for that row.
        /// The ID is set before the control joins VariantsPanel, and the cast throws if the loaded
        /// control is of another class.
        /// </summary>
        private void AddVariantFieldBoc(DataRow row)
        {
            CyvoRio.Admin.Controls.Products.Variants.Textbox ctrl = (CyvoRio.Admin.Controls.Products.Variants.Textbox)this.LoadControl("~/Admin/Controls/Products/Variants/Textbox.ascx");
            ctrl.ProductID = productID;
            ctrl.VariantdRow = row;
            ctrl.ID = "Variant_" + row["VariantID"].ToString();
            VariantsPanel.Controls.Add(ctrl);
        }

        /// <summary>
        /// Same steps as AddVariantFieldBoc, with the Checkbox control for type 2.
        /// </summary>
        private void AddVariantCheckBox(DataRow row)
        {
            CyvoRio.Admin.Controls.Products.Variants.Checkbox ctrl = (CyvoRio.Admin.Controls.Products.Variants.Checkbox)this.LoadControl("~/Admin/Controls/Products/Variants/Checkbox.ascx");
            ctrl.ProductID = productID;
            ctrl.VariantdRow = row;
            ctrl.ID = "Variant_" + row["VariantID"].ToString();
            VariantsPanel.Controls.Add(ctrl);
        }

        /// <summary>
        /// Same steps, with the SelectBox control for type 3.
        /// </summary>
        private void AddVariantSelect(DataRow row)
        {
            CyvoRio.Admin.Controls.Products.Variants.SelectBox ctrl = (CyvoRio.Admin.Controls.Products.Variants.SelectBox)this.LoadControl("~/Admin/Controls/Products/Variants/SelectBox.ascx");
            ctrl.ProductID = productID;
            ctrl.VariantdRow = row;
            ctrl.ID = "Variant_" + row["VariantID"].ToString();
            VariantsPanel.Controls.Add(ctrl);
        }

        /// <summary>
        /// Same steps, with the SelectBoxSource control for type 5.
        /// </summary>
        private void AddVariantSelectSourceDataRow(DataRow row)
        {
            CyvoRio.Admin.Controls.Products.Variants.SelectBoxSource ctrl = (CyvoRio.Admin.Controls.Products.Variants.SelectBoxSource)this.LoadControl("~/Admin/Controls/Products/Variants/SelectBoxSource.ascx");
            ctrl.ProductID = productID;
            ctrl.VariantdRow = row;
            ctrl.ID = "Variant_" + row["VariantID"].ToString();
            VariantsPanel.Controls.Add(ctrl);
        }

        /// <summary>
        /// Same steps, with the MultiSelectBox control for type 4.
        /// </summary>
        private void AddVariantMultiSelect(DataRow row)
        {
            CyvoRio.Admin.Controls.Products.Variants.MultiSelectBox ctrl = (CyvoRio.Admin.Controls.Products.Variants.MultiSelectBox)this.LoadControl("~/Admin/Controls/Products/Variants/MultiSelectBox.ascx");
            ctrl.ProductID = productID;
            ctrl.VariantdRow = row;
            ctrl.ID = "Variant_" + row["VariantID"].ToString();
            VariantsPanel.Controls.Add(ctrl);
        }

        /// <summary>
        /// Same steps, with the MultiSelectBoxSource control for type 6.
        /// </summary>
        private void AddVariantMultiSelectSource(DataRow row)
        {
            CyvoRio.Admin.Controls.Products.Variants.MultiSelectBoxSource ctrl = (CyvoRio.Admin.Controls.Products.Variants.MultiSelectBoxSource)this.LoadControl("~/Admin/Controls/Products/Variants/MultiSelectBoxSource.ascx");
            ctrl.ProductID = productID;
            ctrl.VariantdRow = row;
            ctrl.ID = "Variant_" + row["VariantID"].ToString();
            VariantsPanel.Controls.Add(ctrl);
        }
        #endregion

        #region Options

        /// <summary>
        /// Mirrors PopulateVariants for the product's option rows: it switches on OptionTypeID with
        /// the same six numbers and adds the Options controls to OptionsPanel. Unmatched numbers
        /// add nothing.
        /// </summary>
        private void PopulateOptions()
        {

            DataTable dt = AdminProducts.GetProductOptions(productID);

            foreach (DataRow row in dt.Rows)
            {

                switch (int.Parse(row["OptionTypeID"].ToString()))
                {
                    case 1:
                        
                        AddOptionFieldBoc(row);
                        break;

                    case 2:

                        AddOptionCheckBox(row);
                        break;

                    case 3:

                        AddOptionSelect(row);
                        break;

                    case 4:
                        
                        AddOptionMultiSelect(row);
                        break;

                    case 5:

                        AddOptionSelectSourceDataRow(row);
                        break;

                    case 6:
                        
                        AddOptionMultiSelectSource(row);
                        break;

                }
            }
        }

        /// <summary>
        /// Same steps as the variant methods, with three differences: the control comes from the
        /// Options folder, it receives its row through OptiondRow, and its ID is "Option_" plus
        /// OptionID (for example, "Option_4"). Because the prefixes differ, an option control never
        /// shares an ID with a variant control.
        /// </summary>
        private void AddOptionFieldBoc(DataRow row)
        {
            CyvoRio.Admin.Controls.Products.Options.Textbox ctrl = (CyvoRio.Admin.Controls.Products.Options.Textbox)this.LoadControl("~/Admin/Controls/Products/Options/Textbox.ascx");
            ctrl.ProductID = productID;
            ctrl.OptiondRow = row;
            ctrl.ID = "Option_" + row["OptionID"].ToString();
            OptionsPanel.Controls.Add(ctrl);
        }

        /// <summary>
        /// Same steps as AddOptionFieldBoc, with the Options Checkbox control for type 2.
        /// </summary>
        private void AddOptionCheckBox(DataRow row)
        {
            CyvoRio.Admin.Controls.Products.Options.Checkbox ctrl = (CyvoRio.Admin.Controls.Products.Options.Checkbox)this.LoadControl("~/Admin/Controls/Products/Options/Checkbox.ascx");
            ctrl.ProductID = productID;
            ctrl.OptiondRow = row;
            ctrl.ID = "Option_" + row["OptionID"].ToString();
            OptionsPanel.Controls.Add(ctrl);
        }

        /// <summary>
        /// Same steps, with the Options SelectBox control for type 3.
        /// </summary>
        private void AddOptionSelect(DataRow row)
        {
            CyvoRio.Admin.Controls.Products.Options.SelectBox ctrl = (CyvoRio.Admin.Controls.Products.Options.SelectBox)this.LoadControl("~/Admin/Controls/Products/Options/SelectBox.ascx");
            ctrl.ProductID = productID;
            ctrl.OptiondRow = row;
            ctrl.ID = "Option_" + row["OptionID"].ToString();
            OptionsPanel.Controls.Add(ctrl);
        }

        /// <summary>
        /// Same steps, with the Options SelectBoxSource control for type 5.
        /// </summary>
        private void AddOptionSelectSourceDataRow(DataRow row)
        {
            CyvoRio.Admin.Controls.Products.Options.SelectBoxSource ctrl = (CyvoRio.Admin.Controls.Products.Options.SelectBoxSource)this.LoadControl("~/Admin/Controls/Products/Options/SelectBoxSource.ascx");
            ctrl.ProductID = productID;
            ctrl.OptiondRow = row;
            ctrl.ID = "Option_" + row["OptionID"].ToString();
            OptionsPanel.Controls.Add(ctrl);
        }

        /// <summary>
        /// Same steps, with the Options MultiSelectBox control for type 4.
        /// </summary>
        private void AddOptionMultiSelect(DataRow row)
        {
            CyvoRio.Admin.Controls.Products.Options.MultiSelectBox ctrl = (CyvoRio.Admin.Controls.Products.Options.MultiSelectBox)this.LoadControl("~/Admin/Controls/Products/Options/MultiSelectBox.ascx");
            ctrl.ProductID = productID;
            ctrl.OptiondRow = row;
            ctrl.ID = "Option_" + row["OptionID"].ToString();
            OptionsPanel.Controls.Add(ctrl);
        }

        /// <summary>
        /// Same steps, with the Options MultiSelectBoxSource control for type 6.
        /// </summary>
        private void AddOptionMultiSelectSource(DataRow row)
        {
            CyvoRio.Admin.Controls.Products.Options.MultiSelectBoxSource ctrl = (CyvoRio.Admin.Controls.Products.Options.MultiSelectBoxSource)this.LoadControl("~/Admin/Controls/Products/Options/MultiSelectBoxSource.ascx");
            ctrl.ProductID = productID;
            ctrl.OptiondRow = row;
            ctrl.ID = "Option_" + row["OptionID"].ToString();
            OptionsPanel.Controls.Add(ctrl);
        }
        #endregion

        protected void AddFieldButton_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs on a postback after Page_Load has set productID. The grid's selected value is taken
        /// as the variant ID and linked to the product. The grid is then rebound so it re-queries
        /// its data source, and its selection is reset to -1, so picking any row later changes the
        /// index again.
        /// </summary>
        protected void VariantsGrid_SelectedIndexChanged(object sender, EventArgs e)
        {
            int variantID = int.Parse(VariantsGrid.SelectedValue.ToString());
            AdminProducts.AddProductVariant(productID, variantID);
            VariantsGrid.DataBind();
            VariantsGrid.SelectedIndex = -1;
            
            //need to get the row with the added variant
            DataTable dt = AdminProducts.GetProductVariants(productID);
            // The list is read again after the insert to get the full row for the new variant.
            // Select with "VariantID=" plus the ID (for example, "VariantID=17") returns the
            // matches, and rows[0] throws if there are none.
            DataRow[] rows = dt.Select("VariantID=" + variantID.ToString());
            DataRow row = rows[0];

            // Same type switch as PopulateVariants but for this single row; the new control is
            // appended after those already in VariantsPanel.
            switch (int.Parse(row["VariantTypeID"].ToString()))
            {
                case 1:
                    
                    AddVariantFieldBoc(row);
                    break;

                case 2:

                    AddVariantCheckBox(row);
                    break;

                case 3:

                    AddVariantSelect(row);
                    break;

                case 4:
                    
                    AddVariantMultiSelect(row);
                    break;

                case 5:

                    AddVariantSelectSourceDataRow(row);
                    break;

                case 6:
                    
                    AddVariantMultiSelectSource(row);
                    break;

            }
        }

        /// <summary>
        /// Same sequence as VariantsGrid_SelectedIndexChanged, for options: link the chosen option,
        /// rebind OptionsGV, clear its selection, re-read the product's options, filter by OptionID
        /// and add the one matching control to OptionsPanel.
        /// </summary>
        protected void OptionsGrid_SelectedIndexChanged(object sender, EventArgs e)
        {
            int optionID = int.Parse(OptionsGV.SelectedValue.ToString());
            AdminProducts.AddProductOption(productID, optionID);
            OptionsGV.DataBind();
            OptionsGV.SelectedIndex = -1;
            
            //need to get the row with the added option
            DataTable dt = AdminProducts.GetProductOptions(productID);
            DataRow[] rows = dt.Select("OptionID=" + optionID.ToString());
            DataRow row = rows[0];

            switch (int.Parse(row["OptionTypeID"].ToString()))
            {
                case 1:
                    
                    AddOptionFieldBoc(row);
                    break;

                case 2:

                    AddOptionCheckBox(row);
                    break;

                case 3:

                    AddOptionSelect(row);
                    break;

                case 4:
                    
                    AddOptionMultiSelect(row);
                    break;

                case 5:

                    AddOptionSelectSourceDataRow(row);
                    break;

                case 6:
                    
                    AddOptionMultiSelectSource(row);
                    break;

            }
        }
    }
}
