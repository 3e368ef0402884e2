using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using GarlaRix;
using ASPMAssBase;

namespace CyvoRio.Admin.Controls.Orders
{
    /// <summary>
    /// The combination UserControl is used to aid in the adjustment 
    /// of the orders by the admin, having selected a product it 
    /// allows to select it's variant and/or options so the combination
    /// is added to the corresponding order.
    /// </summary>
    public class Combination : UserControl
    {
        protected DataRow productInfo;
        protected DataTable productVariants;
        protected DataTable productVariantsValues;
        protected DataTable productOptions;
        protected DataTable productOptionsValues;

        protected HtmlGenericControl ProductContentdv;
        protected HiddenField ProductIDhf;
        protected HiddenField OrderIDhf;
        protected Label Resultlbl;
        protected Label ProductNamelbl;
        protected Label ProductPricelbl;
        protected Label Comisionlbl;
        protected HtmlTableCell TaxesPanel;
        protected HtmlGenericControl VariantsPanel;
        protected HtmlGenericControl OptionsPanel;
        protected TextBox Quantitytb;
        protected NumericUpDownExtender Quantitytb_NumericUpDownExtender;
        protected TextBox Discount;

        protected int productID = 0;
        protected int orderID = 0;
        protected int stackID = 1;
        private decimal stackPrice = 0;

        private Hashtable productSelectedVariants = new Hashtable();

        /// <summary>
        /// The Page_Load deactivates the HtmlControl holding the selected
        /// product information.
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">Info for the event.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Hidden on every request so the details show only after Populate finds both IDs set;
            // a postback that never calls Populate leaves the panel hidden.
            ProductContentdv.Visible = false;
        }

        /// <value>
        /// Set the productID.
        /// </value>
        public int ProductID
        {
            set
            {
                productID = int.Parse(value.ToString());
            }
        }

        /// <value>
        /// Set the orderID.
        /// </value>
        public int OrderID
        {
            set
            {
                orderID = int.Parse(value.ToString());
            }
        }

        /// <summary>
        /// The Populate method activates the HtmlControl holding the 
        /// selected product information, saves the productID and orderID 
        /// to hiddenFields and populates the controls.
        /// </summary>
        public void Populate()
        {
            // A zero or negative productID or orderID keeps the panel hidden, but the code below
            // still runs and reads the product's details with that productID.
            if (productID > 0 && orderID > 0)
            {
                ProductContentdv.Visible = true;
            }

            // The IDs go into hidden fields because productID and orderID are plain fields that
            // start at 0 on each request; UpdateProduct reads them back from here.
            ProductIDhf.Value = productID.ToString();
            OrderIDhf.Value = orderID.ToString();

            // Only the first returned row is used; an empty result makes Rows[0] throw.
            productInfo = AdminProducts.GetProductGeneralDetails(productID).Rows[0];
            // Variants and options are written before PopulateInfo, which also clears Resultlbl.
            PopulateVariants();
            PopulateOptions();
            PopulateInfo();
        }

        /// <summary>
        /// The PopulateInfo method fills the selected product information
        /// to the corresponding controls.
        /// </summary>
        private void PopulateInfo()
        {
            Resultlbl.Text = "";
            ProductNamelbl.Text = HttpUtility.HtmlEncode(productInfo["ProductName"].ToString());
            ProductPricelbl.Text = productInfo["ProductPrice"].ToString();
            Comisionlbl.Text = productInfo["ProductComision"].ToString();
            Comisionlbl.Text = productInfo["ProductComision"].ToString();

            // fill the taxes info
            DataTable selectedTaxes = AdminProducts.GetProductSelectedTaxes(productID);
            // Cleared first because each tax row below is appended with +=; without this, a second
            // Populate would show the taxes twice.
            TaxesPanel.InnerHtml = "";

            if (selectedTaxes.Rows.Count > 0)
            {
                foreach (DataRow taxrow in selectedTaxes.Rows)
                {
                    // Tax details, name and code are HTML encoded because they are written into
                    // InnerHtml, which is sent to the browser without encoding.
                    TaxesPanel.InnerHtml += "Name: <strong title=\"" + HttpUtility.HtmlEncode(taxrow["TaxDetails"].ToString()) + "\">" + HttpUtility.HtmlEncode(taxrow["TaxName"].ToString()) + "</strong>";
                    TaxesPanel.InnerHtml += "&nbsp;&nbsp;-&nbsp;Code: <strong>" + HttpUtility.HtmlEncode(taxrow["TaxCode"].ToString());
                }
            }
            else
                TaxesPanel.InnerText = "No taxes for this product";
        }

        /// <summary>
        /// The PopulateVariants method fills the variants dropdownlists
        /// populating variants according to each's type.
        /// </summary>
        private void PopulateVariants()
        {
            // The panel is rebuilt from empty each time; the rows and table tags below are all
            // appended.
            VariantsPanel.InnerHtml = "";

            productVariants = AdminProducts.GetProductVariants(productID);
            if (productVariants.Rows.Count > 0)
            {
                VariantsPanel.InnerHtml += "<table width=\"100%\" class=\"editTable\">\n	";
                VariantsPanel.InnerHtml += "<tr><td colspan=\"2\"><strong>Product Variants</strong></td></tr>\n	";

                foreach (DataRow row in productVariants.Rows)
                {
                    // Only types 3 and 5 produce a control; rows of any other variant type are
                    // skipped, so nothing is posted for them.
                    switch (int.Parse(row["VariantTypeID"].ToString()))
                    {
                        case 3: // Select
                            AddVariantSelect(row);
                            break;
                        case 5: // Select from source
                            AddVariantSelectSourceDataRow(row);
                            break;
                    }
                }
                VariantsPanel.InnerHtml += "</table>\n";
            }
        }

        /// <summary>
        /// The AddVariantSelect method adds the select dropdownlist containing
        /// values of select typed variant passed by parameter.
        /// </summary>
        /// <param name="row">The DataRow containing the info about the variant.</param>
        private void AddVariantSelect(DataRow row)
        {
            int variantID = int.Parse(row["VariantID"].ToString());
            // A variant with no values writes no row and no select, so it posts nothing and
            // CheckVariantSelect skips it.
            DataTable productVariantsValues = AdminVariants.GetProductVariantValues(productID, variantID);
            if (productVariantsValues.Rows.Count > 0)
            {
                VariantsPanel.InnerHtml += "<tr><td width=\"30%\"><span title=\"" +
                    HttpUtility.HtmlEncode(row["VariantDescription"].ToString()) + "\">" + HttpUtility.HtmlEncode(row["VariantName"].ToString()) + "</span></td><td>\n	";

                // The name "Variant[ID]" must match the key CheckVariantSelect and
                // CheckVariantSelectSource read from Request; renaming it on one side only means
                // no variant is ever selected.
                VariantsPanel.InnerHtml += "<select name=\"Variant[" + row["VariantID"].ToString() + "]\" class=\"select\" width=\"180px\" class=\"select\">\n	";
                foreach (DataRow variantsvaluerow in productVariantsValues.Rows)
                {
                    VariantsPanel.InnerHtml += "<option value=\"" + HttpUtility.HtmlEncode(variantsvaluerow["VariantValueID"].ToString()) + "\">" +
                        HttpUtility.HtmlEncode(variantsvaluerow["VariantValue"].ToString()) + "</option>\n	";
                }
                VariantsPanel.InnerHtml += "</select>\n	";

                VariantsPanel.InnerHtml += "</td></tr>\n";
            }
        }

        /// <summary>
        /// The AddVariantSelectSourceDataRow method adds the select dropdownlist containing
        /// values of select from source typed variant passed by parameter.
        /// </summary>
        /// <param name="row">The DataRow containing the info about the variant.</param>
        private void AddVariantSelectSourceDataRow(DataRow row)
        {
            int variantID = int.Parse(row["VariantID"].ToString());
            DataTable productVariantsValues = AdminVariants.GetProductVariantSourceValues(productID, variantID);
            if (productVariantsValues.Rows.Count > 0)
            {
                VariantsPanel.InnerHtml += "<tr><td width=\"30%\"><span title=\"" +
                    HttpUtility.HtmlEncode(row["VariantDescription"].ToString()) + "\">" + HttpUtility.HtmlEncode(row["VariantName"].ToString()) + "</span></td><td>\n	";

                // Same "Variant[ID]" naming as AddVariantSelect, read back by
                // CheckVariantSelectSource.
                VariantsPanel.InnerHtml += "<select  name=\"Variant[" + row["VariantID"].ToString() + "]\" class=\"select\" width=\"180px\" class=\"select\">\n	";
                foreach (DataRow variantsvaluerow in productVariantsValues.Rows)
                {
                    VariantsPanel.InnerHtml += "<option value=\"" + HttpUtility.HtmlEncode(variantsvaluerow["VariantValueID"].ToString()) + "\">" +
                        HttpUtility.HtmlEncode(variantsvaluerow["VariantValue"].ToString()) + "</option>\n	";
                }
                VariantsPanel.InnerHtml += "</select>\n	";

                VariantsPanel.InnerHtml += "</td></tr>\n";
            }
        }

        /// <summary>
        /// The PopulateOptions method fills the options dropdownlists according 
        /// to the options type.
        /// </summary>
        private void PopulateOptions()
        {
            OptionsPanel.InnerHtml = "";

            DataTable productOptions = AdminProducts.GetProductOptions(productID);

            if (productOptions.Rows.Count > 0)
            {
                OptionsPanel.InnerHtml += "<table width=\"100%\" class=\"editTable\">\n	";
                OptionsPanel.InnerHtml += "<tr><td colspan=\"2\"><strong>Product Options</strong></td></tr>\n	";

                foreach (DataRow row in productOptions.Rows)
                {
                    // Option types 1 to 6 each need a matching case in CheckOptions, which reads
                    // the posted fields back by the same names.
                    switch (int.Parse(row["OptionTypeID"].ToString()))
                    {
                        case (int)BaseValues.OptionType.TextInput: // Field Box
                            AddOptionFieldBox(row);
                            break;
                        case (int)BaseValues.OptionType.CheckBox: // CheckBox
                            AddOptionCheckBox(row);
                            break;
                        case (int)BaseValues.OptionType.DefinedSelect: // Select
                            AddOptionSelect(row);
                            break;
                        case (int)BaseValues.OptionType.DefinedMultiSelect: // MultiSelect
                            AddOptionMultiSelect(row);
                            break;
                        case (int)BaseValues.OptionType.ExternalDataSingleSelect: // Select from a source
                            AddOptionSelectSourceDataRow(row);
                            break;
                        case (int)BaseValues.OptionType.ExternalDataMultiSelect: // MultiSelect from a source
                            AddOptionMultiSelectSource(row);
                            break;
                    }
                }

                OptionsPanel.InnerHtml += "</table>\n";
            }
        }

        /// <summary>
        /// The AddOptionFieldBox method adds a the options html it's the input
        /// type="text" html tag which will add a new option to the order it's
        /// value it's passed by parameter.
        /// </summary>
        /// <param name="row">The DataRow holding the option info.</param>
        private void AddOptionFieldBox(DataRow row)
        {
            int optionID = int.Parse(row["OptionID"].ToString());

            OptionsPanel.InnerHtml += "<tr><td width=\"30%\"><span title=\"" +
                HttpUtility.HtmlEncode(row["OptionDescription"].ToString()) + "\">" + HttpUtility.HtmlEncode(row["OptionName"].ToString()) + "</span></td><td>\n	";
            // The OptionEnabled checkbox is posted only when ticked, and the Check methods for
            // this option type require it before reading the value.
            OptionsPanel.InnerHtml += "<input name=\"OptionEnabled[" + row["OptionID"].ToString() + "]\" type=\"checkbox\" onClick=\"toogleEnabled(this,'Option[" +
                    row["OptionID"].ToString() + "]')\" /> \n	";
            // The field starts disabled, and browsers do not submit disabled fields; the
            // toogleEnabled script on the checkbox above enables it, so a value is posted only
            // when the admin opts in.
            OptionsPanel.InnerHtml += "<input name=\"Option[" + row["OptionID"].ToString() + "]\" disabled=true id=\"Option[" + row["OptionID"].ToString() +
                "]\" type=\"text\" value=\"" + HttpUtility.HtmlEncode(row["OptionValue"].ToString()) +"\" /> \n	";
            
            
                OptionsPanel.InnerHtml += "</td></tr>\n";
        }

        /// <summary>
        /// The AddOptionCheckBox method adds an unchecked input type="checkbox"
        /// html tag for the option.
        /// </summary>
        /// <param name="row">The DataRow holding the option info.</param>
        private void AddOptionCheckBox(DataRow row)
        {
            int optionID = int.Parse(row["OptionID"].ToString());

            OptionsPanel.InnerHtml += "<tr><td width=\"30%\"><span title=\"" +
                HttpUtility.HtmlEncode(row["OptionDescription"].ToString()) + "\">" + HttpUtility.HtmlEncode(row["OptionName"].ToString()) + "</span></td><td>\n	";
            // This checkbox has no OptionEnabled companion; it is posted only when ticked, and
            // that alone marks the option as chosen in CheckOptionCheckBox.
            OptionsPanel.InnerHtml += "<input name=\"Option[" + row["OptionID"].ToString() + "]\" type=\"checkbox\"   /> \n	";
            
            OptionsPanel.InnerHtml += "</td></tr>\n";
        }

        /// <summary>
        /// The AddOptionSelect method adds a select html tag with Select type
        /// specifying the selected item via the productOptionsValues 
        /// DataRow.
        /// </summary>
        /// <param name="row">The DataRow holding the option info.</param>
        private void AddOptionSelect(DataRow row)
        {
            int optionID = int.Parse(row["OptionID"].ToString());

            // An option with no values writes no row, so nothing is posted for it and
            // CheckOptionSelect adds nothing.
            DataTable productOptionsValues = AdminOptions.GetProductOptionValues(productID, optionID);
            
            if (productOptionsValues.Rows.Count > 0)
            {
                OptionsPanel.InnerHtml += "<tr><td width=\"30%\"><span title=\"" +
                    HttpUtility.HtmlEncode(row["OptionDescription"].ToString()) + "\">" + HttpUtility.HtmlEncode(row["OptionName"].ToString()) + "</span></td><td>\n	";
                OptionsPanel.InnerHtml += "<input name=\"OptionEnabled[" + row["OptionID"].ToString() + "]\" type=\"checkbox\" onClick=\"toogleEnabled(this,'Option[" +
                    row["OptionID"].ToString() + "]')\" /> \n	";
                // Starts disabled so nothing is posted until the OptionEnabled checkbox enables
                // it.
                OptionsPanel.InnerHtml += "<select disabled=true name=\"Option[" + row["OptionID"].ToString() + "]\"  id=\"Option[" + row["OptionID"].ToString() +
                "]\" class=\"select\" width=\"180px\">\n	";

                foreach (DataRow valuesrow in productOptionsValues.Rows)
                {
                    OptionsPanel.InnerHtml += "<option value=\"" + HttpUtility.HtmlEncode(valuesrow["OptionValueID"].ToString()) + "\">" +
                        HttpUtility.HtmlEncode(valuesrow["OptionValue"].ToString()) + "</option>\n	";
                }
                OptionsPanel.InnerHtml += "</select>\n";
                OptionsPanel.InnerHtml += "</td></tr>\n";
            }
        }

        /// <summary>
        /// The AddOptionSelectSourceDataRow method adds a select html tag with 
        /// Select from a source specifying the selected item via the 
        /// productOptionsValues DataRow.
        /// </summary>
        /// <param name="row">The DataRow holding the option info.</param>
        private void AddOptionSelectSourceDataRow(DataRow row)
        {
            int optionID = int.Parse(row["OptionID"].ToString());

            DataTable productOptionsValues = AdminOptions.GetProductOptionSourceValues(productID, optionID);
            
            if (productOptionsValues.Rows.Count > 0)
            {
                OptionsPanel.InnerHtml += "<tr><td width=\"30%\"><span title=\"" +
                    HttpUtility.HtmlEncode(row["OptionDescription"].ToString()) + "\">" + HttpUtility.HtmlEncode(row["OptionName"].ToString()) + "</span></td><td>\n	";
                OptionsPanel.InnerHtml += "<input name=\"OptionEnabled[" + row["OptionID"].ToString() + "]\" type=\"checkbox\" onClick=\"toogleEnabled(this,'Option[" +
                    row["OptionID"].ToString() + "]')\" /> \n	";

                OptionsPanel.InnerHtml += "<select disabled=true name=\"Option[" + row["OptionID"].ToString() + "]\" id=\"Option[" + row["OptionID"].ToString() +
                "]\" class=\"select\" width=\"180px\">\n	";
                
                foreach (DataRow valuesrow in productOptionsValues.Rows)
                {
                    OptionsPanel.InnerHtml += "<option value=\"" + HttpUtility.HtmlEncode(valuesrow["OptionValueID"].ToString()) + "\">" +
                        HttpUtility.HtmlEncode(valuesrow["OptionValue"].ToString()) + "</option>\n	";
                }
                OptionsPanel.InnerHtml += "</select>\n	";

                OptionsPanel.InnerHtml += "</td></tr>\n";
            }
        }

        /// <summary>
        /// The AddOptionMultiSelect method adds a select html tag with MultiSelect
        /// type specifying the selected items to the productOptionsValues 
        /// DataRow.
        /// </summary>
        /// <param name="row">The DataRow holding the option info.</param>
        private void AddOptionMultiSelect(DataRow row)
        {
            int optionID = int.Parse(row["OptionID"].ToString());

            DataTable productOptionsValues = AdminOptions.GetProductOptionValues(productID, optionID);
            
            if (productOptionsValues.Rows.Count > 0)
            {
                OptionsPanel.InnerHtml += "<tr><td width=\"30%\"><span title=\"" +
                    HttpUtility.HtmlEncode(row["OptionDescription"].ToString()) + "\">" + HttpUtility.HtmlEncode(row["OptionName"].ToString()) + "</span></td><td>\n	";
                OptionsPanel.InnerHtml += "<input name=\"OptionEnabled[" + row["OptionID"].ToString() + "]\" type=\"checkbox\" onClick=\"toogleEnabled(this,'Option[" +
                    row["OptionID"].ToString() + "]')\" /> \n	";
                // With multiple selected values under one name, Request returns them joined by
                // commas, which CheckOptionMultiSelect splits back apart.
                OptionsPanel.InnerHtml += "<select disabled=true  multiple=\"multiple\" size=\"3\"  name=\"Option[" + row["OptionID"].ToString() + "]\" id=\"Option[" + row["OptionID"].ToString() +
                "]\" class=\"multiselect\" width=\"180px\">\n	";
                
                foreach (DataRow valuesrow in productOptionsValues.Rows)
                {
                    OptionsPanel.InnerHtml += "<option value=\"" + HttpUtility.HtmlEncode(valuesrow["OptionValueID"].ToString()) + "\">" +
                        HttpUtility.HtmlEncode(valuesrow["OptionValue"].ToString()) + "</option>\n	";
                }
                OptionsPanel.InnerHtml += "</select>\n	";

                OptionsPanel.InnerHtml += "</td></tr>\n";
            }
        }

        /// <summary>
        /// The AddOptionMultiSelectSource method adds a select html tag with 
        /// MultiSelect from a source specifying the selected items via
        /// productOptionsValues DataRow.
        /// </summary>
        /// <param name="row">The DataRow holding the option info.</param>
        private void AddOptionMultiSelectSource(DataRow row)
        {
            int optionID = int.Parse(row["OptionID"].ToString());

            DataTable productOptionsValues = AdminOptions.GetProductOptionSourceValues(productID, optionID);
            
            if (productOptionsValues.Rows.Count > 0)
            {
                OptionsPanel.InnerHtml += "<tr><td width=\"30%\"><span title=\"" +
                    HttpUtility.HtmlEncode(row["OptionDescription"].ToString()) + "\">" + HttpUtility.HtmlEncode(row["OptionName"].ToString()) + "</span></td><td>\n	";
                OptionsPanel.InnerHtml += "<input name=\"OptionEnabled[" + row["OptionID"].ToString() + "]\" type=\"checkbox\" onClick=\"toogleEnabled(this,'Option[" +
                    row["OptionID"].ToString() + "]')\" /> \n	";

                // Same comma-joined posting as AddOptionMultiSelect, split back by
                // CheckOptionMultiSelectSource.
                OptionsPanel.InnerHtml += "<select disabled=true  multiple=\"multiple\" size=\"3\"  name=\"Option[" + row["OptionID"].ToString() + "]\"  id=\"Option[" + row["OptionID"].ToString() +
                "]\" class=\"multiselect\" width=\"180px\">\n	";
                
                foreach (DataRow valuesrow in productOptionsValues.Rows)
                {
                    OptionsPanel.InnerHtml += "<option value=\"" + HttpUtility.HtmlEncode(valuesrow["OptionValueID"].ToString()) + "\">" +
                        HttpUtility.HtmlEncode(valuesrow["OptionValue"].ToString()) + "</option>\n	";
                }
                OptionsPanel.InnerHtml += "</select>\n	";

                OptionsPanel.InnerHtml += "</td></tr>\n";
            }
        }

        // Events Region

        /// <summary>
        /// The AddThisProduct_Click method calls the UpdateProduct method,
        /// which will effectively add the product with the corresponding
        /// stack to the order.
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">Info for the event.</param>
        protected void AddThisProduct_Click(object sender, EventArgs e)
        {
            UpdateProduct();
        }

        /// <summary>
        /// The UpdateProduct Method updates the order adding the product
        /// and the corresponding stack, then disposes the combination User 
        /// Control
        /// </summary>
        public void UpdateProduct()
        {
            // Reloaded from the hidden fields written by Populate, since the fields start at 0 on
            // this postback. A value that does not parse leaves the ID at 0.
            int.TryParse(ProductIDhf.Value, out productID);
            int.TryParse(OrderIDhf.Value, out orderID);
            // The shown product price is only the starting value; it is replaced below when a
            // matching stack row is found.
            decimal.TryParse(ProductPricelbl.Text, out stackPrice);

            int quantity = 0;
            int.TryParse(Quantitytb.Text, out quantity);

            // A quantity that is zero, negative or not a number changes nothing in the order, and
            // the control stays on the page.
            if (quantity > 0)
            {
                // Collect the variant values selected for this product.
                CheckVariants();

                // With no valid variant selected, stackID keeps its starting value of 1.
                if (productSelectedVariants.Count > 0)
                {
                    StringBuilder variantList = new StringBuilder();

                    // The XML lists one Combination per selected variant, for example
                    // <Combinations><Combination><VariantID>4</VariantID><VariantValueID>9</VariantValueID></Combination></Combinations>.
                    // The IDs are integers already checked against the database, so nothing here
                    // needs escaping.
                    variantList.Append("<Combinations>");
                    foreach (int variantid in productSelectedVariants.Keys)
                    {
                        variantList.Append("<Combination>");
                        variantList.AppendFormat("<VariantID>{0}</VariantID>", variantid);
                        variantList.AppendFormat("<VariantValueID>{0}</VariantValueID>", productSelectedVariants[variantid]);
                        variantList.Append("</Combination>");
                    }
                    variantList.Append("</Combinations>");

                    //we approximate the first combination
                    stackID = AdminStock.GetStackIDFromCombinations(productID, variantList.ToString());
                }

                // get from the stacks the correct price for this combination
                DataTable stacks = AdminStock.GetProductStacks(productID);
                // The filter is built from an int, so the expression stays a plain number compare.
                // With no matching stack the label price from above is kept.
                DataRow[] foundRows = stacks.Select("StackID = " + stackID.ToString());

                if (foundRows.Length > 0)
                {
                    DataRow row = foundRows[0];
                    stackPrice = decimal.Parse(row["Price"].ToString());
                }
                else { }

                decimal discount = 0;
                decimal.TryParse(Discount.Text, out discount);

                // now we add the new stack to the order
                AdminOrders.AddStackIDToOrderID(orderID, productID, stackID, quantity, discount);

                // CheckOptions records the options and also adds each chosen option's price to
                // stackPrice, so it must run before the price update below.
                CheckOptions();
                
                // Correct the order info
                AdminOrders.UpdateStackIDOrderPrice(orderID, productID, stackID, stackPrice);

                // The control removes itself from its parent after the order is written, so it
                // does not render again on this response.
                this.Dispose();
                this.Parent.Controls.Remove(this);
            }
            else { 
            }
        }

        /// <summary>
        /// The CheckVariants loops through the productVariants DataTable 
        /// checking which variant has been selected by the admin by checking
        /// the Request object.
        /// </summary>
        private void CheckVariants()
        {
            // Reloaded here because productVariants set during Populate does not survive to this
            // postback.
            productVariants = AdminProducts.GetProductVariants(productID);

            if (productVariants.Rows.Count > 0)
            {
                foreach (DataRow row in productVariants.Rows)
                {
                    switch (int.Parse(row["VariantTypeID"].ToString()))
                    {
                        case 3: // Select
                            CheckVariantSelect(row);
                            break;
                        case 5: // Select from source
                            CheckVariantSelectSource(row);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// The CheckVariantSelect method checks to see if the product has 
        /// a value selected for a variant with Select variant type by
        /// checking the Request object, it is invoked by the CheckVariants
        /// method.
        /// </summary>
        /// <param name="row">The DataRow holding the variant info.</param>
        private void CheckVariantSelect(DataRow row)
        {
            // Must match the name written by AddVariantSelect. A missing or non-numeric value is
            // skipped, not treated as an error.
            string variantName = "Variant[" + row["VariantID"].ToString() + "]";
            int variantValueID = 0;
            if (!string.IsNullOrEmpty(Request[variantName]))
            {
                if (int.TryParse(Request[variantName], out variantValueID))
                {
                    // check the VariantValueID is one of the ID''s stored in the database
                    int variantID = int.Parse(row["VariantID"].ToString());
                    DataTable productVariantsValues = AdminVariants.GetProductVariantValues(productID, variantID);
                    // The filter takes an int, and the posted ID is kept only if it belongs to
                    // this product and variant, so a forged value cannot pick another product's
                    // value.
                    DataRow[] foundRow = productVariantsValues.Select("VariantValueID = " + variantValueID.ToString());
                    if (foundRow.Length > 0)
                    {
                        // this is ok so add it to the selected variants
                        productSelectedVariants.Add(variantID, variantValueID);
                    }
                    else { }

                }
                else { }
            }
            else { }
        }

        /// <summary>
        /// The CheckVariantSelectSource method checks to see if the product has 
        /// a value selected for a variant with Select from a source variant type 
        /// by checking the Request object, it is invoked by the CheckVariants method.
        /// </summary>
        /// <param name="row">The DataRow holding the variant info.</param>
        private void CheckVariantSelectSource(DataRow row)
        {
            string variantName = "Variant[" + row["VariantID"].ToString() + "]";
            int variantValueID = 0;
            int variantID = int.Parse(row["VariantID"].ToString());
            // Unlike CheckVariantSelect, the source values are loaded before the posted value is
            // checked, so the query runs even when nothing was posted.
            DataTable productVariantsValues = AdminVariants.GetProductVariantSourceValues(productID, variantID);
            if (!string.IsNullOrEmpty(Request[variantName]))
            {
                if (int.TryParse(Request[variantName], out variantValueID))
                {
                    // check the VariantValueID is one of the ID''s stored in the database
                    
                    DataRow[] foundRow = productVariantsValues.Select("VariantValueID = " + variantValueID.ToString());
                    if (foundRow.Length > 0)
                    {
                        // this is ok so add it to the selected variants
                        productSelectedVariants.Add(variantID, variantValueID);
                    }
                    else { }

                }
                else { }
            }
            else { }
        }

        /// <summary>
        /// The CheckOptions loops through the options in productOptions DataTable
        /// checking if the admin select a value for each option
        /// checking the Request object.
        /// </summary>
        private void CheckOptions()
        {
            // The options are read again from the database. The type of each option decides which
            // posted fields are read, and it must match the control PopulateOptions wrote for it.
            DataTable productOptions = AdminProducts.GetProductOptions(productID);

            if (productOptions.Rows.Count > 0)
            {
                foreach (DataRow row in productOptions.Rows)
                {
                    switch (int.Parse(row["OptionTypeID"].ToString()))
                    {
                        case (int)BaseValues.OptionType.TextInput: // Field Box
                            CheckOptionFieldBox(row);
                            break;
                        case (int)BaseValues.OptionType.CheckBox: // CheckBox
                            CheckOptionCheckBox(row);
                            break;
                        case (int)BaseValues.OptionType.DefinedSelect: // Select
                            CheckOptionSelect(row);
                            break;
                        case (int)BaseValues.OptionType.DefinedMultiSelect: // MultiSelect
                            CheckOptionMultiSelect(row);
                            break;
                        case (int)BaseValues.OptionType.ExternalDataSingleSelect: // Select from datasource
                            CheckOptionSelectSourceDataRow(row);
                            break;
                        case (int)BaseValues.OptionType.ExternalDataMultiSelect: // MultiSelect from datasource
                            CheckOptionMultiSelectSource(row);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// The CheckOptionFieldBox method checks to see if an option with Field type
        /// has been selected and then add a StackID and OptionValueID the 
        /// DataTable of products in the corresponding order.
        /// </summary>
        /// <param name="row">The DataRow holding the option info.</param>
        private void CheckOptionFieldBox(DataRow row)
        {
            // OptionPrice is parsed before anything is checked, so a null or non-numeric price
            // throws even if the option was not chosen.
            decimal opPrice = decimal.Parse(row["OptionPrice"].ToString());
            string optionName = "Option[" + row["OptionID"].ToString() + "]";
            string optionNameEnabled = "OptionEnabled[" + row["OptionID"].ToString() + "]";
            int optionID = int.Parse(row["OptionID"].ToString());

            // Both fields are required: the enable checkbox only shows intent, and an enabled but
            // empty text field is ignored.
            if (!string.IsNullOrEmpty(Request[optionNameEnabled]) && !string.IsNullOrEmpty(Request[optionName]))
            {
                string optionValue = Request[optionName];
                // Free text is stored as the option value itself and is not checked against any
                // list.
                AdminOrders.AddOptionValueToStackIDInOrder(orderID, productID, stackID, optionID, optionValue);
                stackPrice = stackPrice + opPrice;
            }
        }

        /// <summary>
        /// The CheckOptionCheckBox method checks to see if an option with Boolean
        /// has been selected and then add a StackID and OptionValueID the 
        /// DataTable of products in the corresponding order.
        /// </summary>
        /// <param name="row">The DataRow holding the option info.</param>
        private void CheckOptionCheckBox(DataRow row)
        {
            decimal opPrice = decimal.Parse(row["OptionPrice"].ToString());
            string optionName = "Option[" + row["OptionID"].ToString() + "]";
            int optionID = int.Parse(row["OptionID"].ToString());
            if (!string.IsNullOrEmpty(Request[optionName]))
            {
                // A ticked checkbox option is stored with value ID 1.
                AdminOrders.AddOptionValueIDToStackIDInOrder(orderID, productID, stackID, optionID, 1);
                stackPrice = stackPrice + opPrice;
            }
        }

        /// <summary>
        /// The CheckOptionSelect method checks to see if an option with Select
        /// type has been selected and then add a StackID and OptionItemID the 
        /// DataTable of products in the corresponding order.
        /// </summary>
        /// <param name="row">The DataRow holding the option info.</param>
        private void CheckOptionSelect(DataRow row)
        {
            decimal opPrice = decimal.Parse(row["OptionPrice"].ToString());
            string optionName = "Option[" + row["OptionID"].ToString() + "]";
            string optionNameEnabled = "OptionEnabled[" + row["OptionID"].ToString() + "]";
            int optionID = int.Parse(row["OptionID"].ToString());
            // Same rule as the field box: the option must be enabled and have a value before it is
            // recorded.
            if (!string.IsNullOrEmpty(Request[optionNameEnabled]) && !string.IsNullOrEmpty(Request[optionName]))
            {
                int optionValueID = 0;
                if (int.TryParse(Request[optionName], out optionValueID))
                {
                    // check the OptionItemID is one of the ID''s stored in the database
                    DataTable productOptionsValues = AdminOptions.GetProductOptionValues(productID, optionID);
                    // Only an OptionValueID that belongs to this product and option is recorded
                    // and charged.
                    DataRow[] foundRow = productOptionsValues.Select("OptionValueID = " + optionValueID.ToString());
                    if (foundRow.Length > 0)
                    {
                        // We add the OptionValueID to the corresponding order
                        AdminOrders.AddOptionValueIDToStackIDInOrder(orderID, productID, stackID, optionID, optionValueID);
                        stackPrice = stackPrice + opPrice;
                    }
                    else { }
                }
                else { }
            }
            else { }
        }

        /// <summary>
        /// The CheckOptionSelectSourceDataRow method checks to see if an option with Select
        /// from a source type has been selected and then add a StackID and OptionItemID the 
        /// DataTable of products in the corresponding order.
        /// </summary>
        /// <param name="row">The DataRow holding the option info.</param>
        private void CheckOptionSelectSourceDataRow(DataRow row)
        {
            decimal opPrice = decimal.Parse(row["OptionPrice"].ToString());
            string optionName = "Option[" + row["OptionID"].ToString() + "]";
            string optionNameEnabled = "OptionEnabled[" + row["OptionID"].ToString() + "]";
            int optionID = int.Parse(row["OptionID"].ToString());

            if (!string.IsNullOrEmpty(Request[optionNameEnabled]) && !string.IsNullOrEmpty(Request[optionName]))
            {
                int optionValueID = 0;
                if (int.TryParse(Request[optionName], out optionValueID))
                {
                    // check the OptionItemID is one of the ID''s stored in the database
                    DataTable productOptionsValues = AdminOptions.GetProductOptionSourceValues(productID, optionID);
                    // Checked against the source values, the same list
                    // AddOptionSelectSourceDataRow rendered.
                    DataRow[] foundRow = productOptionsValues.Select("OptionValueID = " + optionValueID.ToString());
                    if (foundRow.Length > 0)
                    {
                        AdminOrders.AddOptionValueIDToStackIDInOrder(orderID, productID, stackID, optionID, optionValueID);
                        stackPrice = stackPrice + opPrice;
                    }
                    else { }

                }
                else { }
            }
            else { }
        }

        /// <summary>
        /// The CheckOptionMultiSelect method checks to see if an option with MultiSelect
        /// type has been selected and then add a StackID and OptionItemID the 
        /// DataTable of products in the corresponding order.
        /// </summary>
        /// <param name="row">The DataRow holding the option info.</param>
        private void CheckOptionMultiSelect(DataRow row)
        {
            decimal opPrice = decimal.Parse(row["OptionPrice"].ToString());
            string optionName = "Option[" + row["OptionID"].ToString() + "]";
            string optionNameEnabled = "OptionEnabled[" + row["OptionID"].ToString() + "]";
            int optionID = int.Parse(row["OptionID"].ToString());

            string separator = ",";
            List<string> validIndexes = new List<string>();

            if (!string.IsNullOrEmpty(Request[optionNameEnabled]) && !string.IsNullOrEmpty(Request[optionName]))
            {
                DataTable productOptionsValues = AdminOptions.GetProductOptionValues(productID, optionID);
                char sep = separator.ToCharArray()[0];
                // Request joins multiple selected values with commas, for example "3,7,12", which
                // is split back into separate IDs here.
                string[] validationList = Request[optionName].Split(sep);

                // make sure each id is correct for this option
                foreach (string validIndex in validationList)
                {
                    int validID;
                    // A part that is not a number or not among this option's values is dropped
                    // silently; the rest still count.
                    if (int.TryParse(validIndex, out validID))
                    {
                        DataRow[] foundRow = productOptionsValues.Select("OptionValueID = " + validID.ToString());
                        if (foundRow.Length > 0)
                        {
                            validIndexes.Add(validID.ToString());
                        }
                        else { }
                    }
                }
            } else { }

            if (validIndexes.Count > 0)
            {
                // All valid IDs are stored together as one comma-joined string under a single
                // option entry.
                AdminOrders.AddOptionValueToStackIDInOrder(orderID, productID, stackID, optionID, string.Join(separator, validIndexes.ToArray()));
                // The option price is charged once per valid selected value, so three valid values
                // at 2 add 6.
                for (int i = 0; i < validIndexes.Count; i++)
                {
                    stackPrice = stackPrice + opPrice;
                }
            }
        }

        /// <summary>
        /// The CheckOptionMultiSelectSource method checks to see if an option with MultiSelect
        /// from a source type has been selected and then add a StackID and OptionItemID the 
        /// DataTable of products in the corresponding order.
        /// </summary>
        /// <param name="row">The DataRow holding the option info.</param>
        private void CheckOptionMultiSelectSource(DataRow row)
        {
            decimal opPrice = decimal.Parse(row["OptionPrice"].ToString());
            string optionName = "Option[" + row["OptionID"].ToString() + "]";
            string optionNameEnabled = "OptionEnabled[" + row["OptionID"].ToString() + "]";
            int optionID = int.Parse(row["OptionID"].ToString());

            string separator = ",";
            List<string> validIndexes = new List<string>();

            if (!string.IsNullOrEmpty(Request[optionNameEnabled]) && !string.IsNullOrEmpty(Request[optionName]))
            {
                DataTable productOptionsValues = AdminOptions.GetProductOptionSourceValues(productID, optionID);
                char sep = separator.ToCharArray()[0];
                // Split on commas as in CheckOptionMultiSelect, but the IDs are checked against
                // the source values.
                string[] validationList = Request[optionName].Split(sep);

                // make sure each id is correct for this option
                foreach (string validIndex in validationList)
                {
                    int validID;
                    if (int.TryParse(validIndex, out validID))
                    {
                        DataRow[] foundRow = productOptionsValues.Select("OptionValueID = " + validID.ToString());
                        if (foundRow.Length > 0)
                        {
                            validIndexes.Add(validID.ToString());
                        }
                        else { }
                    }
                }
            }

            if (validIndexes.Count > 0)
            {
                // One comma-joined record per option, and the price is added once per valid value,
                // as in CheckOptionMultiSelect.
                AdminOrders.AddOptionValueToStackIDInOrder(orderID, productID, stackID, optionID, string.Join(separator, validIndexes.ToArray()));
                for (int i = 0; i < validIndexes.Count; i++)
                {
                    stackPrice = stackPrice + opPrice;
                }
            }
        }
    }
}
