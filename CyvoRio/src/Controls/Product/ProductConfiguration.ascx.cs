/*
 * Renders a product's variant, option and tax choices as HTML form fields and, on postback, reads
 * those fields back to record the chosen stock stack and options on an order. Populate fills the
 * three panels from product data, and every field it emits is named "Variant[id]", "Option[id]" or
 * "OptionEnabled[id]". UpdateProduct later looks up those same names in the request. The productID
 * and orderID setters must run before either public method, because every lookup is keyed on them.
 * UpdateProduct does its work in a fixed order: it resolves the variants to a stack, adds the
 * stack to the order, attaches the options while summing their prices into stackPrice, and then
 * writes the final price.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using ASPMAssBase;

namespace CyvoRio.Controls.Product
{
    public partial class ProductConfiguration : System.Web.UI.UserControl
    {

        #region Definitions

        /// <summary>
        /// Product key passed to every data lookup; it stays 0 until the ProductID setter runs.
        /// </summary>
        protected int productID = 0;
        /// <summary>
        /// Order that UpdateProduct writes the stack and options into; set only through OrderID.
        /// </summary>
        protected int orderID = 0;
        /// <summary>
        /// Stack recorded on the order; it stays 1 unless UpdateProduct resolves a variant
        /// combination to another stack.
        /// </summary>
        protected int stackID = 1;

        /// <summary>
        /// Running price of the configured item: UpdateProduct seeds it with the stack's Price, and
        /// each accepted option then adds its OptionPrice.
        /// </summary>
        private decimal stackPrice = 0;
        /// <summary>
        /// Maps VariantID to the submitted VariantValueID, filled by the CheckVariant methods; it
        /// is only ever added to, so it keeps entries across calls on the same instance.
        /// </summary>
        private Hashtable productSelectedVariants = new Hashtable();


        /// <summary>
        /// Variant rows for the product, reloaded both when rendering and when reading the
        /// postback.
        /// </summary>
        protected DataTable productVariants;
        protected DataTable productVariantsValues;

        protected DataTable productOptions;
        protected DataTable productOptionsValues;

        #endregion

        #region Control methods

        protected void Page_Load(object sender, EventArgs e)
        {
            
        }

        #endregion

        #region Properties

        /// <summary>
        /// Write-only; the value is round-tripped through its string form into productID.
        /// </summary>
        public int ProductID
        {
            set
            {
                this.productID = int.Parse(value.ToString());

            }
        }


        /// <summary>
        /// Write-only; sets the order that UpdateProduct writes into.
        /// </summary>
        public int OrderID
        {
            set
            {
                this.orderID = int.Parse(value.ToString());
            }

        }

        #endregion

        /// <summary>
        /// Rebuilds the variants, options and taxes sections from the current productID; each
        /// section clears its own panel first, so calling it again replaces the output instead of
        /// appending to it.
        /// </summary>
        public void Populate()
        {

            PopulateVariants();
            PopulateOptions();
            PopulateInfo();
        }

        /// <summary>
        /// Writes one table row per tax, using the tax's name and details, into TaxesPanel as
        /// literal HTML controls.
        /// </summary>
        private void PopulateInfo()
        {
            // Populate the taxes associated with this product
            DataTable productTaxes = ASPMassFrontend.Taxes.GetProductSelectedTaxes(this.productID);
            // Removing earlier controls keeps a second call from showing the tax rows twice.
            this.TaxesPanel.Controls.Clear();
            // With no tax rows, a single full-width message row is emitted instead.
            if (productTaxes.Rows.Count > 0)
            {
                foreach (DataRow rowTax in productTaxes.Rows)
                {
                    // The tax name and details are HTML-encoded; the label cell and the value cell
                    // are added as two separate literal controls.
                    this.TaxesPanel.Controls.Add(new LiteralControl("<tr><td valign=\"middle\" align=\"right\">" + HttpUtility.HtmlEncode(rowTax["TaxName"].ToString()) + ":</td>"));
                    this.TaxesPanel.Controls.Add(new LiteralControl("<td width=\"200\" align=\"left\">" + HttpUtility.HtmlEncode(rowTax["TaxDetails"].ToString()) + "</td>"));
                    
                }
            }
            else
            {
                // Placeholder row shown when the product has no taxes.
                this.TaxesPanel.Controls.Add(new LiteralControl("<tr><td  colspan=\"2\">No taxes for this product</td></tr>"));
            }



        }

        /// <summary>
        /// Populate the variants of this product
        /// Each product variant has a different VariantTypeID:
        /// Select => VariantValue
        /// Select Source => VariantValue from an external datasource
        /// </summary>
        /// 
        private void PopulateVariants()
        {
            // The panel is reset before content is appended with +=, so repeated Populate calls
            // start from an empty cell.
            this.VariantsPanel.InnerHtml = "";
            // The loaded table is also kept in the productVariants field.
            productVariants = ASPMassFrontend.Products.GetProductVariants(productID);
            if (productVariants.Rows.Count > 0)
            {
                // The table wrapper and the "Variants" heading are written only when at least one
                // variant exists, so a product without variants leaves the cell empty.
                this.VariantsPanel.InnerHtml += "<table cellpadding=\"0\" cellspacing=\"0\" align=\"center\" width=\"280\" bgcolor=\"#C7D1DD\">\n\t";
                this.VariantsPanel.InnerHtml += "<tr><td height=\"3\" colspan=\"2\"></td></tr>\n\t";
                this.VariantsPanel.InnerHtml += "<tr><td align=\"right\"  colspan=\"2\" style=\"padding-right:10px\"><strong>Variants</strong></td></tr>\n\t";
                this.VariantsPanel.InnerHtml += "<tr><td height=\"3\" colspan=\"2\"></td></tr>\n\t";

                foreach (DataRow row in productVariants.Rows)
                {

                    // Only VariantTypeID 3 and 5 produce a row; a row of any other type is passed
                    // over silently. CheckVariants uses the same two cases, so what is rendered
                    // and what is read back stay in step.
                    switch (int.Parse(row["VariantTypeID"].ToString()))
                    {
                            
                        case 3:
                            AddVariantSelect(row);
                            break;
                        case 5:
                            AddVariantSelectSourceDataRow(row);
                            break;
                    }
                }
                this.VariantsPanel.InnerHtml += "<tr><td height=\"5\" colspan=\"2\"></td></tr>\n";
                this.VariantsPanel.InnerHtml += "</table>\n";
            }
        }


        /// <summary>
        /// We add the variant select with the values from the ProductsVariants
        /// </summary>
        /// <param name="row"></param>
        private void AddVariantSelect(DataRow row)
        {
            // The variant's own ID picks which value list to load for this product.
            int variantID = int.Parse(row["VariantID"].ToString());
            DataTable rows = ASPMassFrontend.Products.GetProductVariantValues(productID, variantID);
            // A variant with no values gets no row at all, so no "Variant[id]" field is posted for
            // it.
            if (rows.Rows.Count > 0)
            {
                
                


                // The description goes into the span's title attribute and the name into its text;
                // both are HTML-encoded.
                this.VariantsPanel.InnerHtml += "<tr><td valign=\"middle\" align=\"right\"><span title=\"" + HttpUtility.HtmlEncode(row["VariantDescription"].ToString()) + "\">" + HttpUtility.HtmlEncode(row["VariantName"].ToString()) + "</span>:</td><td width=\"180\" align=\"left\">\n\t";
                // The field name "Variant[<VariantID>]" is the key that CheckVariantSelect reads
                // back from the request. This select is not disabled, so a browser always posts
                // one of its options, by default the first.
                this.VariantsPanel.InnerHtml += "<select  name=\"Variant[" + row["VariantID"].ToString() + "]\" class=\"caset_mov3\"  >\n\t";

                // Each option's value is the VariantValueID, which CheckVariantSelect parses back
                // to an int.
                foreach (DataRow valueRow in rows.Rows)
                {
                    this.VariantsPanel.InnerHtml += "<option value=\"" + HttpUtility.HtmlEncode(valueRow["VariantValueID"].ToString()) + "\">"+ HttpUtility.HtmlEncode(valueRow["VariantValue"].ToString()) + "</option>\n\t";   
                }

                this.VariantsPanel.InnerHtml += "</select>\n\t";
                this.VariantsPanel.InnerHtml += "</td></tr>\n";

            }
        }

        /// <summary>
        /// We add the variant select with the values from an external datasource
        /// </summary>
        /// <param name="row"></param>
        private void AddVariantSelectSourceDataRow(DataRow row)
        {
            int variantID = int.Parse(row["VariantID"].ToString());
            // The same markup as AddVariantSelect, but the values come from
            // GetProductVariantSourceValues.
            DataTable rows = ASPMassFrontend.Products.GetProductVariantSourceValues(productID, variantID);
            // A variant whose source returns no values is left out of the form.
            if (rows.Rows.Count > 0)
            {





                this.VariantsPanel.InnerHtml += "<tr><td valign=\"middle\" align=\"right\"><span title=\"" + HttpUtility.HtmlEncode(row["VariantDescription"].ToString()) + "\">" + HttpUtility.HtmlEncode(row["VariantName"].ToString()) + "</span>:</td><td width=\"180\" align=\"left\">\n\t";
                // The name matches the key read by CheckVariantSelectSource.
                this.VariantsPanel.InnerHtml += "<select  name=\"Variant[" + row["VariantID"].ToString() + "]\" class=\"caset_mov3\">\n\t";

                foreach (DataRow valueRow in rows.Rows)
                {
                    this.VariantsPanel.InnerHtml += "<option value=\"" + HttpUtility.HtmlEncode(valueRow["VariantValueID"].ToString()) + "\">" + HttpUtility.HtmlEncode(valueRow["VariantValue"].ToString()) + "</option>\n\t";
                }

                this.VariantsPanel.InnerHtml += "</select>\n\t";
                this.VariantsPanel.InnerHtml += "</td></tr>\n";

            }
        }



        /// <summary>
        /// Populate the options of this product
        /// Each product option has a different OptionTypeID:
        /// FIELDBOX => OptionValue
        /// CHECKBOX => ( Boolean )
        /// SELECT => OptionValue
        /// MULTI-SELECT => OptionValue
        /// SELECT SOURCE and MULTI-SELECT SOURCE => OptionValue from an external datasource
        /// </summary>
        /// 
        private void PopulateOptions()
        {
            // The panel is cleared so that re-rendering replaces the previous options.
            this.OptionsPanel.InnerHtml = "";
            // The option rows are loaded into a local table here; the productOptions field is not
            // set.
            DataTable rows = ASPMassFrontend.Products.GetProductOptions(productID);
            if (rows.Rows.Count > 0)
            {
                // The wrapper and the "Product Options" heading appear only when the product has
                // options.
                this.OptionsPanel.InnerHtml += "<table cellpadding=\"0\" cellspacing=\"0\" align=\"center\" width=\"280\" bgcolor=\"#EDF5FE\">\n\t";
                this.OptionsPanel.InnerHtml += "<tr><td height=\"3\" colspan=\"2\"></td></tr>\n\t";
                this.OptionsPanel.InnerHtml += "<tr><td align=\"right\"  colspan=\"2\" style=\"padding-right:10px\"><strong>Product Options</strong></td></tr>\n\t";
                this.OptionsPanel.InnerHtml += "<tr><td height=\"3\" colspan=\"2\"></td></tr>\n\t";

                foreach (DataRow row in rows.Rows)
                {
                   
                    // The value of OptionTypeID picks one of six renderers from the
                    // BaseValues.OptionType members; any other type produces no row. CheckOptions
                    // switches on the same members, so every rendered field has a matching reader.
                    switch (int.Parse(row["OptionTypeID"].ToString()))
                    {
                        case (int)BaseValues.OptionType.TextInput:
                            AddOptionFieldBox(row);
                            break;
                        case (int)BaseValues.OptionType.CheckBox:
                            AddOptionCheckBox(row);
                            break;
                        case (int)BaseValues.OptionType.DefinedSelect:
                            AddOptionSelect(row);
                            break;
                        case (int)BaseValues.OptionType.DefinedMultiSelect:
                            AddOptionMultiSelect(row);
                            break;
                        case (int)BaseValues.OptionType.ExternalDataSingleSelect:
                            AddOptionSelectSourceDataRow(row);
                            break;
                        case (int)BaseValues.OptionType.ExternalDataMultiSelect:
                            AddOptionMultiSelectSource(row);
                            break;
                    }
                }
                this.OptionsPanel.InnerHtml += "</table>\n";
            }
        }



        /// <summary>
        /// FIELDBOX => OptionValue
        /// </summary>
        /// <param name="row"></param>
        private void AddOptionFieldBox(DataRow row)
        {
            // Text options need no value list; the field is pre-filled with the row's OptionValue.
            int optionID = int.Parse(row["OptionID"].ToString());
            
            this.OptionsPanel.InnerHtml += "<tr><td valign=\"middle\" align=\"right\"><span title=\"" + HttpUtility.HtmlEncode(row["OptionDescription"].ToString()) + "\">" + HttpUtility.HtmlEncode(row["OptionName"].ToString()) + "</span>:</td><td width=\"180\" align=\"left\">\n\t";

            // The companion "OptionEnabled[id]" checkbox decides whether the option counts. A
            // checked box posts a value and an unchecked one posts nothing, and
            // CheckOptionFieldBox tests for that. The onClick handler receives the checkbox and
            // the text field's id.
            this.OptionsPanel.InnerHtml += "<input name=\"OptionEnabled[" + row["OptionID"].ToString() + "]\" type=\"checkbox\" onClick=\"toogleEnabled(this,'Option[" + row["OptionID"].ToString() + "]')\" /> \n\t";
            // The text box starts out disabled, and browsers do not submit disabled controls, so
            // its value reaches the server only once client script enables it.
            this.OptionsPanel.InnerHtml += "<input name=\"Option[" + row["OptionID"].ToString() + "]\" disabled=true id=\"Option[" + row["OptionID"].ToString() + "]\" type=\"text\" value=\"" + HttpUtility.HtmlEncode(row["OptionValue"].ToString()) + "\" /> \n\t";
            


            this.OptionsPanel.InnerHtml += "</td></tr>\n";   
        }


        /// <summary>
        /// CHECKBOX => ( Boolean )
        /// </summary>
        /// <param name="row"></param>
        private void AddOptionCheckBox(DataRow row)
        {
            // Unlike the other option types, a plain checkbox has no "OptionEnabled" companion:
            // checking "Option[id]" itself turns the option on.
            int optionID = int.Parse(row["OptionID"].ToString());

            this.OptionsPanel.InnerHtml += "<tr><td valign=\"middle\" align=\"right\"><span title=\"" + HttpUtility.HtmlEncode(row["OptionDescription"].ToString()) + "\">" + HttpUtility.HtmlEncode(row["OptionName"].ToString()) + "</span>:</td><td width=\"180\" align=\"left\">\n\t";
            this.OptionsPanel.InnerHtml += "<input name=\"Option[" + row["OptionID"].ToString() + "]\" type=\"checkbox\"   /> \n\t";
            this.OptionsPanel.InnerHtml += "</td></tr>\n";
        }


        /// <summary>
        /// SELECT
        /// </summary>
        /// <param name="row"></param>
        private void AddOptionSelect(DataRow row)
        {
            int optionID = int.Parse(row["OptionID"].ToString());
            // Defined values are read through Options.GetProductOptionValues for this product and
            // option; with none, no row is emitted.
            DataTable rows = ASPMassFrontend.Options.GetProductOptionValues(this.productID, optionID);
            if (rows.Rows.Count > 0)
            {

                this.OptionsPanel.InnerHtml += "<tr><td valign=\"middle\" align=\"right\"><span title=\"" + HttpUtility.HtmlEncode(row["OptionDescription"].ToString()) + "\">" + HttpUtility.HtmlEncode(row["OptionName"].ToString()) + "</span>:</td><td width=\"180\" align=\"left\">\n\t";
                // Enable toggle for the select; CheckOptionSelect ignores the select unless this
                // checkbox is posted.
                this.OptionsPanel.InnerHtml += "<input name=\"OptionEnabled[" + row["OptionID"].ToString() + "]\" type=\"checkbox\" onClick=\"toogleEnabled(this,'Option[" + row["OptionID"].ToString() + "]')\" /> \n\t";
                // The select starts disabled and posts nothing until it is enabled. Its option
                // values are OptionValueIDs, which are checked against the same value list on
                // postback.
                this.OptionsPanel.InnerHtml += "<select disabled=true name=\"Option[" + row["OptionID"].ToString() + "]\"  id=\"Option[" + row["OptionID"].ToString() + "]\" class=\"select\" width=\"180px\">\n\t";

                foreach (DataRow valueRow in rows.Rows)
                {
                    this.OptionsPanel.InnerHtml += "<option value=\"" + HttpUtility.HtmlEncode(valueRow["OptionValueID"].ToString()) + "\">" + HttpUtility.HtmlEncode(valueRow["OptionValue"].ToString()) + "</option>\n\t";
                }

                this.OptionsPanel.InnerHtml += "</select>\n";
                this.OptionsPanel.InnerHtml += "</td></tr>\n";



            }
        }

        /// <summary>
        /// Select Source
        /// </summary>
        /// <param name="row"></param>
        private void AddOptionSelectSourceDataRow(DataRow row)
        {
            int optionID = int.Parse(row["OptionID"].ToString());
            // Source-backed values come from Options.GetProductOptionSourceValues; an empty result
            // means the option is not shown.
            DataTable rows = ASPMassFrontend.Options.GetProductOptionSourceValues(this.productID, optionID);
            if (rows.Rows.Count > 0)
            {

                this.OptionsPanel.InnerHtml += "<tr><td valign=\"middle\" align=\"right\"><span title=\"" + HttpUtility.HtmlEncode(row["OptionDescription"].ToString()) + "\">" + HttpUtility.HtmlEncode(row["OptionName"].ToString()) + "</span>:</td><td width=\"180\" align=\"left\">\n\t";
                this.OptionsPanel.InnerHtml += "<input name=\"OptionEnabled[" + row["OptionID"].ToString() + "]\" type=\"checkbox\" onClick=\"toogleEnabled(this,'Option[" + row["OptionID"].ToString() + "]')\" /> \n\t";
                // Same disabled-until-enabled select as AddOptionSelect;
                // CheckOptionSelectSourceDataRow reads it back.
                this.OptionsPanel.InnerHtml += "<select disabled=true name=\"Option[" + row["OptionID"].ToString() + "]\" id=\"Option[" + row["OptionID"].ToString() + "]\" class=\"select\" width=\"180px\">\n\t";

                foreach (DataRow valueRow in rows.Rows)
                {
                    this.OptionsPanel.InnerHtml += "<option value=\"" + HttpUtility.HtmlEncode(valueRow["OptionValueID"].ToString()) + "\">" + HttpUtility.HtmlEncode(valueRow["OptionValue"].ToString()) + "</option>\n\t";
                }

                this.OptionsPanel.InnerHtml += "</select>\n\t";
                this.OptionsPanel.InnerHtml += "</td></tr>\n";



            }
        }


        /// <summary>
        /// MULTISELECT
        /// </summary>
        private void AddOptionMultiSelect(DataRow row)
        {
            int optionID = int.Parse(row["OptionID"].ToString());
            // The same value list as a single select, but rendered as a three-row multiple select.
            DataTable rows = ASPMassFrontend.Options.GetProductOptionValues(this.productID, optionID);
            if (rows.Rows.Count > 0)
            {

                this.OptionsPanel.InnerHtml += "<tr><td valign=\"middle\" align=\"right\"><span title=\"" + HttpUtility.HtmlEncode(row["OptionDescription"].ToString()) + "\">" + HttpUtility.HtmlEncode(row["OptionName"].ToString()) + "</span>:</td><td width=\"180\" align=\"left\">\n\t";
                this.OptionsPanel.InnerHtml += "<input name=\"OptionEnabled[" + row["OptionID"].ToString() + "]\" type=\"checkbox\" onClick=\"toogleEnabled(this,'Option[" + row["OptionID"].ToString() + "]')\" /> \n\t";
                // With multiple="multiple", each selected option posts its own "Option[id]" entry,
                // and the request collection joins them with commas. CheckOptionMultiSelect splits
                // the string on that comma.
                this.OptionsPanel.InnerHtml += "<select disabled=true  multiple=\"multiple\" size=\"3\"  name=\"Option[" + row["OptionID"].ToString() + "]\" id=\"Option[" + row["OptionID"].ToString() + "]\" class=\"multiselect\" width=\"180px\">\n\t";

                foreach (DataRow valueRow in rows.Rows)
                {
                    this.OptionsPanel.InnerHtml += "<option value=\"" + HttpUtility.HtmlEncode(valueRow["OptionValueID"].ToString()) + "\">" + HttpUtility.HtmlEncode(valueRow["OptionValue"].ToString()) + "</option>\n\t";
                }

                this.OptionsPanel.InnerHtml += "</select>\n\t";
                this.OptionsPanel.InnerHtml += "</td></tr>\n";



            }
        }


        /// <summary>
        /// MULTISELECT Source
        /// </summary>
        private void AddOptionMultiSelectSource(DataRow row)
        {
            int optionID = int.Parse(row["OptionID"].ToString());
            // The multi-select counterpart fed by the source value list.
            DataTable rows = ASPMassFrontend.Options.GetProductOptionSourceValues(this.productID, optionID);
            if (rows.Rows.Count > 0)
            {

                this.OptionsPanel.InnerHtml += "<tr><td valign=\"middle\" align=\"right\"><span title=\"" + HttpUtility.HtmlEncode(row["OptionDescription"].ToString()) + "\">" + HttpUtility.HtmlEncode(row["OptionName"].ToString()) + "</span>:</td><td width=\"180\" align=\"left\">\n\t";
                this.OptionsPanel.InnerHtml += "<input name=\"OptionEnabled[" + row["OptionID"].ToString() + "]\" type=\"checkbox\" onClick=\"toogleEnabled(this,'Option[" + row["OptionID"].ToString() + "]')\" /> \n\t";
                // Read back by CheckOptionMultiSelectSource, which splits the posted values on
                // commas.
                this.OptionsPanel.InnerHtml += "<select disabled=true  multiple=\"multiple\" size=\"3\"  name=\"Option[" + row["OptionID"].ToString() + "]\"  id=\"Option[" + row["OptionID"].ToString() + "]\" class=\"multiselect\" width=\"180px\">\n\t";

                foreach (DataRow valueRow in rows.Rows)
                {
                    this.OptionsPanel.InnerHtml += "<option value=\"" + HttpUtility.HtmlEncode(valueRow["OptionValueID"].ToString()) + "\">" + HttpUtility.HtmlEncode(valueRow["OptionValue"].ToString()) + "</option>\n\t";
                }

                this.OptionsPanel.InnerHtml += "</select>\n\t";
                this.OptionsPanel.InnerHtml += "</td></tr>\n";



            }
        }



        /// <summary>
        /// Update the product (size,color,quantity...) with the new information
        /// </summary>
        /// <param name="quantity"></param>
        public void UpdateProduct(int quantity)
        {


            // Fills productSelectedVariants from the posted "Variant[id]" fields, keeping only IDs
            // found in each variant's value list.
            CheckVariants();
            // With no accepted variant, no combination lookup takes place and stackID keeps its
            // current value (1 on a fresh instance).
            if (productSelectedVariants.Count > 0)
            {
                
                // Despite its name, this builder holds XML. For example, variants 4→12 and 7→30
                // give
                // <Combinations><Combination><VariantID>4</VariantID><VariantValueID>12</VariantValueID></Combination><Combination><VariantID>7</VariantID><VariantValueID>30</VariantValueID></Combination></Combinations>.
                StringBuilder commaSepartedValues=new StringBuilder();
                commaSepartedValues.Append("<Combinations>");

                // Hashtable enumeration order is not defined, so the Combination elements may come
                // out in any order.
                foreach (int key in productSelectedVariants.Keys)
                {
                    commaSepartedValues.Append("<Combination>");
                    commaSepartedValues.AppendFormat("<VariantID>{0}</VariantID>",key);
                    commaSepartedValues.AppendFormat("<VariantValueID>{0}</VariantValueID>",productSelectedVariants[key]);
                    commaSepartedValues.Append("</Combination>"); 
                }
                commaSepartedValues.Append("</Combinations>");                                                     

                // The XML is resolved to the stack that matches this product's selected
                // combination, and that stack becomes stackID.
                this.stackID = ASPMassFrontend.Stock.GetStackIDFromCombinations(this.productID, commaSepartedValues.ToString());
            }


            // Get the price of the stack
            DataTable productStacks = ASPMassFrontend.Stock.GetProductStacks(this.productID);
            // The product's stacks are filtered by stackID; the filter text is built from an int,
            // so it is a plain numeric comparison.
            DataRow[] foundRows;
            foundRows = productStacks.Select("StackID = " + stackID.ToString());
            DataRow rowStock;

            // If no stack matches, stackPrice is not reset and keeps whatever value it already had
            // (0 on a fresh instance).
            if (foundRows.Length > 0)
            {
                rowStock = foundRows[0];
                // The price goes through ToString and decimal.Parse, so it is parsed with the
                // current culture's number format.
                stackPrice = decimal.Parse(rowStock["Price"].ToString());
            }

            /// Add the stack (Size, Colour) to the Order
            decimal subTotal = 0;
            // The stack is added with a subtotal of 0. This happens before CheckOptions, which
            // attaches option values under the same orderID, productID and stackID. The real price
            // is written only after the options are counted.
            ASPMassFrontend.Orders.AddStackIDToOrderID(this.orderID, this.productID, this.stackID, quantity, subTotal);

            // Every accepted option adds its price to stackPrice, and the call that follows writes
            // that total to the order's stack entry. Example: a stack Price of 10.00, a ticked
            // checkbox option at 2.50 and three valid multi-select values at 1.00 give 10.00 +
            // 2.50 + 3 × 1.00 = 15.50.
            CheckOptions();


            /// Update the stack price according with the new options added.
            ASPMassFrontend.Orders.UpdateStackIDOrderPrice(this.orderID, this.productID, this.stackID, stackPrice);
        }


        /// <summary>
        /// Reloads the variants and sends each row to the checker for its type, using the same two
        /// type IDs that PopulateVariants renders.
        /// </summary>
        private void CheckVariants()
        {

            
            // This overwrites productVariants with a fresh load rather than reusing the rendered
            // table.
            productVariants = ASPMassFrontend.Products.GetProductVariants(productID);
            if (productVariants.Rows.Count > 0)
            {
                foreach (DataRow row in productVariants.Rows)
                {

                    switch (int.Parse(row["VariantTypeID"].ToString()))
                    {
                        
                        case 3:
                            CheckVariantSelect(row);
                            break;
                        case 5:
                            CheckVariantSelectSource(row);
                            break;
                    }
                }

            }

        }

        /// <summary>
        /// Records the posted value for one type-3 variant, but only if it parses as an int and
        /// appears in that variant's value list.
        /// </summary>
        private void CheckVariantSelect(DataRow row)
        {
            // The key matches the select name built in AddVariantSelect.
            String tmpVariant = "Variant[" + row["VariantID"].ToString() + "]";
            int tmpVariantValueID = 0;
            // A missing or empty field means the variant was not posted, so it is left out of the
            // combination.
            if (!string.IsNullOrEmpty(base.Request[tmpVariant]))
            {
                // A non-numeric value is dropped silently instead of throwing.
                if (int.TryParse(base.Request[tmpVariant], out tmpVariantValueID))
                {
                    int variantID = int.Parse(row["VariantID"].ToString());
                    DataTable rows = ASPMassFrontend.Variants.GetProductVariantValues(productID, variantID);
                    // The check runs against the list from Variants.GetProductVariantValues, so an
                    // ID that is not in that list for this product and variant is ignored.
                    if (rows.Select("VariantValueID = " + tmpVariantValueID.ToString()).Length > 0)
                    {
                        // Hashtable.Add throws if this VariantID is already a key, which can
                        // happen when UpdateProduct runs twice on the same instance.
                        this.productSelectedVariants.Add(variantID, tmpVariantValueID);
                    }
                }
                
            }
        }

        /// <summary>
        /// Same acceptance rules as CheckVariantSelect, applied to source-backed values.
        /// </summary>
        private void CheckVariantSelectSource(DataRow row)
        {
            String tmpVariant = "Variant[" + row["VariantID"].ToString() + "]";
            int tmpVariantValueID = 0;
            int variantID = int.Parse(row["VariantID"].ToString());
            // This loads the value list before testing whether anything was posted, so the lookup
            // runs even when the field is absent.
            DataTable rows = ASPMassFrontend.Variants.GetProductVariantSourceValues(productID, variantID);
            if (!string.IsNullOrEmpty(base.Request[tmpVariant]))
            {
                if (int.TryParse(base.Request[tmpVariant], out tmpVariantValueID))
                {
                    // Only IDs found among this variant's source values are recorded.
                    if (rows.Select("VariantValueID = " + tmpVariantValueID.ToString()).Length > 0)
                    {
                        // The same duplicate-key rule as in CheckVariantSelect applies here.
                        this.productSelectedVariants.Add(variantID , tmpVariantValueID);
                    }
                }

            }
       }





        #region Check Options Values in HTML form

        /// <summary>
        /// Check the options submitted in the HTML form and add them to the order
        /// </summary>
        private void CheckOptions()
        {
            // Reloads the product's options and routes each row to the reader for its type; runs
            // after the stack has been added to the order.
            DataTable rows = ASPMassFrontend.Products.GetProductOptions(this.productID);
            if (rows.Rows.Count > 0)
            {
                foreach (DataRow row in rows.Rows)
                {

                    // The cases mirror PopulateOptions, so each rendered field type has its
                    // reader, and unknown types are skipped.
                    switch (int.Parse(row["OptionTypeID"].ToString()))
                    {
                        case (int)BaseValues.OptionType.TextInput:
                            CheckOptionFieldBox(row);
                            break;
                        case (int)BaseValues.OptionType.CheckBox:
                            CheckOptionCheckBox(row);
                            break;
                        case (int)BaseValues.OptionType.DefinedSelect:
                            CheckOptionSelect(row);
                            break;
                        case (int)BaseValues.OptionType.DefinedMultiSelect:
                            CheckOptionMultiSelect(row);
                            break;
                        case (int)BaseValues.OptionType.ExternalDataSingleSelect:
                            CheckOptionSelectSourceDataRow(row);
                            break;
                        case (int)BaseValues.OptionType.ExternalDataMultiSelect:
                            CheckOptionMultiSelectSource(row);
                            break;
                    }
                }
            }
        }


        /// <summary>
        /// FIELDBOX => OptionValue and OptionPrice
        /// </summary>
        /// <param name="row"></param>
        private void CheckOptionFieldBox(DataRow row)
        {
            /// Product Option Information Price
            decimal productOptionPrice = decimal.Parse(row["OptionPrice"].ToString());

            /// Product Option HTML ID
            String productOptionStr = "Option[" + row["OptionID"].ToString() + "]";
            /// Product Option Checkbox HTML ID
            String productOptionCheckboxStr = "OptionEnabled[" + row["OptionID"].ToString() + "]";
            /// Product Option SQL ID
            int productOptionID = int.Parse(row["OptionID"].ToString());


            // The option counts only when its "OptionEnabled" checkbox was posted, meaning it was
            // ticked.
            if (!string.IsNullOrEmpty(base.Request[productOptionCheckboxStr]))
            {
                // An enabled but empty text box adds nothing and costs nothing.
                if (!string.IsNullOrEmpty(base.Request[productOptionStr]))
                {
                    // The submitted text is stored on the order as entered, with no check against
                    // a value list.
                    String productOptionTmpStr = base.Request[productOptionStr];
                    
                    
                    /// Add the option to this product
                    ASPMassFrontend.Orders.AddOptionValueToStackIDInOrder(this.orderID, this.productID, this.stackID, productOptionID, productOptionTmpStr);
                    
                    // The text option's price is added once, whatever the text says.
                    stackPrice = stackPrice + productOptionPrice;
                }
            }
        }


        /// <summary>
        /// CHECKBOX => ( Boolean )
        /// </summary>
        /// <param name="row"></param>
        private void CheckOptionCheckBox(DataRow row)
        {
            /// Product Option Information Price
            decimal productOptionPrice = decimal.Parse(row["OptionPrice"].ToString());
            /// Product Option HTML ID
            String productOptionStr = "Option[" + row["OptionID"].ToString() + "]";
            /// Product Option SQL ID
            int productOptionID = int.Parse(row["OptionID"].ToString());


            // A posted plain checkbox (browsers send "on" when no value attribute is set) switches
            // the option on; an unchecked box posts nothing.
            if (!string.IsNullOrEmpty(base.Request[productOptionStr]))
            {
                /// Add the option to this product
                ASPMassFrontend.Orders.AddOptionValueIDToStackIDInOrder(this.orderID, this.productID, this.stackID, productOptionID, 1);

                // The option's price is added once for the ticked box. On the line above, a
                // checkbox option is recorded with the value ID 1.
                stackPrice = stackPrice + productOptionPrice;
                
            }
        }


        /// <summary>
        /// SELECT
        /// </summary>
        /// <param name="row"></param>
        private void CheckOptionSelect(DataRow row)
        {
            /// Product Option Information Price
            decimal productOptionPrice = decimal.Parse(row["OptionPrice"].ToString());
            /// Product Option HTML ID
            String productOptionStr = "Option[" + row["OptionID"].ToString() + "]";
            /// Product Option Checkbox HTML ID
            String productOptionCheckboxStr = "OptionEnabled[" + row["OptionID"].ToString() + "]";
            /// Product Option SQL ID
            int productID = int.Parse(row["OptionID"].ToString());


            // Both the enable checkbox and the select must be posted; a select that stays disabled
            // sends nothing.
            if (!string.IsNullOrEmpty(base.Request[productOptionCheckboxStr]))
            {
                if (!string.IsNullOrEmpty(base.Request[productOptionStr]))
                {
                    int productOptionValueID;


                    // Inside this method the local named productID holds the OptionID, while
                    // this.productID is the product; both are passed below.
                    if (int.TryParse(base.Request[productOptionStr], out productOptionValueID))
                    {

                        // The value list is loaded only after the posted value has parsed as an
                        // int.
                        DataTable rows = ASPMassFrontend.Options.GetProductOptionValues(this.productID, productID);
                        // The posted OptionValueID must be one of this option's defined values;
                        // otherwise nothing is recorded and no price is added.
                        if (rows.Select("OptionValueID = " + productOptionValueID.ToString()).Length > 0)
                        {
                         
                            /// Add the option to this product
                            ASPMassFrontend.Orders.AddOptionValueIDToStackIDInOrder(this.orderID, this.productID, this.stackID, productID, productOptionValueID);

                            // The price is added once for the single accepted value.
                            stackPrice = stackPrice + productOptionPrice;
                            
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Select Source
        /// </summary>
        /// <param name="row"></param>
        private void CheckOptionSelectSourceDataRow(DataRow row)
        {
            /// Product Option Information Price
            decimal productOptionPrice = decimal.Parse(row["OptionPrice"].ToString());
            /// Product Option HTML ID
            String productOptionStr = "Option[" + row["OptionID"].ToString() + "]";
            /// Product Option Checkbox HTML ID
            String productOptionCheckboxStr = "OptionEnabled[" + row["OptionID"].ToString() + "]";
            /// Product Option SQL ID
            int productID = int.Parse(row["OptionID"].ToString());


            // Same gating as CheckOptionSelect: the option must be enabled and the select must be
            // posted.
            if (!string.IsNullOrEmpty(base.Request[productOptionCheckboxStr]))
            {
                if (!string.IsNullOrEmpty(base.Request[productOptionStr]))
                {
                    int productOptionValueID;


                    if (int.TryParse(base.Request[productOptionStr], out productOptionValueID))
                    {

                        // Here the local productID is again the OptionID; the accepted values come
                        // from the option's source list.
                        DataTable rows = ASPMassFrontend.Options.GetProductOptionSourceValues(this.productID, productID);
                        if (rows.Select("OptionValueID = " + productOptionValueID.ToString()).Length > 0)
                        {
                            /// Add the option to this product
                            ASPMassFrontend.Orders.AddOptionValueIDToStackIDInOrder(this.orderID, this.productID, this.stackID, productID, productOptionValueID);

                            // Adds the price once when the posted ID is found in the source
                            // values.
                            stackPrice = stackPrice + productOptionPrice;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// MULTISELECT
        /// </summary>
        private void CheckOptionMultiSelect(DataRow row)
        {
            /// Product Option Information Price
            decimal productOptionPrice = decimal.Parse(row["OptionPrice"].ToString());
            /// Product Option HTML ID
            String productOptionStr = "Option[" + row["OptionID"].ToString() + "]";
            /// Product Option Checkbox HTML ID
            String productOptionCheckboxStr = "OptionEnabled[" + row["OptionID"].ToString() + "]";
            /// Product Option SQL ID
            int productID = int.Parse(row["OptionID"].ToString());

            // The comma matches the separator the request collection uses when it joins repeated
            // field values, and it is also used to join the stored result.
            String char_separator = ",";
            List<String> grupo = new List<string>();


            // The list stays empty unless the option is enabled, so the price loop below runs only
            // for enabled options.
            if (!string.IsNullOrEmpty(base.Request[productOptionCheckboxStr]))
            {
                if (!string.IsNullOrEmpty(base.Request[productOptionStr]))
                {
                    
                        DataTable rows = ASPMassFrontend.Options.GetProductOptionValues(this.productID, productID);

                        char[] csvChar = char_separator.ToCharArray();
                        // Example: selecting values 5 and 9 posts two "Option[id]" entries, which
                        // arrive as "5,9" and split into "5" and "9".
                        string[] productOptionTmpArr = base.Request[productOptionStr].Split(csvChar[0]);
                        
                        foreach (string productOptionTmpStr in productOptionTmpArr)
                        {
                            int productOptionValueID;

                            // Tokens that are not integers are skipped. The original token string
                            // is kept rather than the parsed int.
                            if (int.TryParse(productOptionTmpStr, out productOptionValueID))
                            {
                                // Only IDs in this option's defined value list are kept; a
                                // repeated ID is kept once for each time it appears.
                                if (rows.Select("OptionValueID = " + productOptionValueID.ToString()).Length > 0)
                                {
                                    grupo.Add(productOptionTmpStr);

                                }
                            }
                        }



                }

                // With no accepted values, nothing is written to the order and the price is
                // unchanged.
                if (grupo.Count > 0)
                {

                    /// Add the option to this product
                    ASPMassFrontend.Orders.AddOptionValueToStackIDInOrder(this.orderID, this.productID, this.stackID, productID, String.Join(char_separator, grupo.ToArray()));
                    
                    // Each selected value adds the option price
                    for ( int i= 0;i< grupo.Count;i++)
                    {
                        // The price is added once per kept value; for example, two kept values at
                        // 1.50 add 3.00.
                        stackPrice = stackPrice + productOptionPrice;
                    }
                }
            }



        }

        /// <summary>
        /// MULTISELECT Source
        /// </summary>
        private void CheckOptionMultiSelectSource(DataRow row)
        {
            /// Product Option Information Price
            decimal productOptionPrice = decimal.Parse(row["OptionPrice"].ToString());
            /// Product Option HTML ID
            String productOptionStr = "Option[" + row["OptionID"].ToString() + "]";
            /// Product Option Checkbox HTML ID
            String productOptionCheckboxStr = "OptionEnabled[" + row["OptionID"].ToString() + "]";
            /// Product Option SQL ID
            int productID = int.Parse(row["OptionID"].ToString());

            String char_separator = ",";
            List<String> grupo = new List<string>();


            // Same flow as CheckOptionMultiSelect, with values checked against the source list.
            if (!string.IsNullOrEmpty(base.Request[productOptionCheckboxStr]))
            {
                if (!string.IsNullOrEmpty(base.Request[productOptionStr]))
                {

                    DataTable rows = ASPMassFrontend.Options.GetProductOptionSourceValues(this.productID, productID);

                    char[] csvChar = char_separator.ToCharArray();
                    // The posted values are split on the comma the request collection joins them
                    // with.
                    string[] productOptionTmpArr = base.Request[productOptionStr].Split(csvChar[0]);

                    foreach (string productOptionTmpStr in productOptionTmpArr)
                    {
                        int productOptionValueID;

                        if (int.TryParse(productOptionTmpStr, out productOptionValueID))
                        {
                            // Only tokens that parse as ints and appear in the source values are
                            // kept.
                            if (rows.Select("OptionValueID = " + productOptionValueID.ToString()).Length > 0)
                            {
                                grupo.Add(productOptionTmpStr);

                            }
                        }
                    }



                }

                // Accepted values are stored on the order as one comma-joined string.
                if (grupo.Count > 0)
                {

                    /// Add the option to this product
                    ASPMassFrontend.Orders.AddOptionValueToStackIDInOrder(this.orderID, this.productID, this.stackID, productID, String.Join(char_separator, grupo.ToArray()));

                    // Each selected value adds the option price
                    for (int i = 0; i < grupo.Count; i++)
                    {
                        // Each kept source value adds the option price once more.
                        stackPrice = stackPrice + productOptionPrice;
                    }
                }
            }



        }
        #endregion



    }
}
