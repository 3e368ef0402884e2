using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GarlaRix;
using ASPMAssBase;

namespace CyvoRio.Admin.Controls.Orders
{
    /// <summary>
    /// User control that shows the variants and options chosen for one ordered item stack.
    /// </summary>
    public class Product : System.Web.UI.UserControl
    {
        protected LinkButton CloseDetailslkb;
        protected HtmlGenericControl VariantsDiv;
        protected HtmlGenericControl OptionsPanel;

        /// <summary>
        /// Defaults apply until the parent sets the ids through the write-only properties.
        /// </summary>
        private int stackID = 1;
        private int productID = 3;
        private int orderID = 1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every load and again through ShowDetails; each call rebuilds the options
            // panel.
            ShowSelectedVariants();
            ShowSelectedOptions();
        }

        public int StackID
        {
            set { stackID = value; }
        }

        public int ProductID
        {
            set { productID = value; }
        }

        public int OrderID
        {
            set { orderID = value; }
        }
        //called by detail viwer of the order shows detailes
        public void ShowDetails()
        {
            ShowSelectedVariants();
            ShowSelectedOptions();
        }  
        //renders selecetd variants to the HTML table
        private void ShowSelectedVariants()
        {
            // Variant table is rebuilt from scratch each call, unlike the options panel.
            VariantsDiv.InnerHtml = "<table width=\"100%\" class=\"greyborder\">\n\t";
            DataTable variants = AdminStock.GetProductStackCombinations(productID, stackID);
            if (variants.Rows.Count > 0)
            {
                VariantsDiv.InnerHtml += "<tr><td colspan=\"2\"><strong>Product Variants</strong></td></tr>\n\t";
                foreach (DataRow row in variants.Rows)
                {
                    VariantsDiv.InnerHtml += "<tr><td width=\"20%\"><span>" + HttpUtility.HtmlEncode(row["VariantName"].ToString()) + "</span></td><td>" + HttpUtility.HtmlEncode(row["VariantValue"].ToString()) + "</td></tr>";
                }
            }
            else
            {
                // No combination rows means the item was ordered in its base variant.
                VariantsDiv.InnerHtml += "<tr><td colspan=\"2\">Base variant Selected</td></tr>";
            }        
            VariantsDiv.InnerHtml += "</table>";        
        }
        //renders selected product options to the HTML table
        private void ShowSelectedOptions()
        {
            DataTable options = AdminOrders.GetOrderStackOptions(orderID,productID, stackID);
            if (options.Rows.Count > 0)
            {
                // The options table is rebuilt from scratch each call.
                OptionsPanel.InnerHtml = "<table width=\"100%\" class=\"greyborder\">\n\t";
                OptionsPanel.InnerHtml += "<tr><td colspan=\"2\"><strong>Product Options</strong></td></tr>\n\t";
                //add some input box for spesific option type on the bases of rows returned by last db call 
                foreach (DataRow row in options.Rows)
                {
                    // Option types not listed in the switch are skipped and get no row.
                    switch (int.Parse(row["OptionType"].ToString()))
                    {
                        case (int)BaseValues.OptionType.TextInput:
                            //add single control for text type option
                            AddOptionFieldBox(row);
                            break;
                        case (int)BaseValues.OptionType.CheckBox:
                            //add single control for yes/no checokbox type option
                            AddOptionCheckBox(row);
                            break;
                        case (int)BaseValues.OptionType.DefinedSelect:
                            //add single control for select item type option
                            AddOptionSelect(row);
                            break;
                        case (int)BaseValues.OptionType.DefinedMultiSelect:
                            //add single control for multiple select item type option
                            AddOptionMultiSelect(row);
                            break;
                        case (int)BaseValues.OptionType.ExternalDataSingleSelect:
                            //add single control for external data select item type option
                            AddOptionSelectSourceDataRow(row);
                            break;
                        case (int)BaseValues.OptionType.ExternalDataMultiSelect:
                            //add single control for external data multi select item type option
                            AddOptionMultiSelectSource(row);
                            break;
                    }
                }

                OptionsPanel.InnerHtml += "</table>\n";          
            }
        }
        //single control for text type option
        private void AddOptionFieldBox(DataRow row)
        {
            int optionID = int.Parse(row["OptionID"].ToString());
            OptionsPanel.InnerHtml += "<tr><td width=\"30%\"><span title=\"" + HttpUtility.HtmlEncode(row["OptionDescription"].ToString()) + "\">" + HttpUtility.HtmlEncode(row["OptionName"].ToString()) + "</span></td><td>\n\t" ;
            OptionsPanel.InnerHtml += HttpUtility.HtmlEncode(row["OptionValue"].ToString()) + "\n\t";
            OptionsPanel.InnerHtml += "</td></tr>\n";
        }
        //single control for yes/no checokbox type option
        private void AddOptionCheckBox(DataRow row)
        {
            int optionID = int.Parse(row["OptionID"].ToString());
            OptionsPanel.InnerHtml += "<tr><td width=\"30%\"><span title=\"" + HttpUtility.HtmlEncode(row["OptionDescription"].ToString()) + "\">" + HttpUtility.HtmlEncode(row["OptionName"].ToString()) + "</span></td><td>\n\t";
            // A checkbox option shows its name with an empty value cell.
            OptionsPanel.InnerHtml += "\n\t";
            OptionsPanel.InnerHtml += "</td></tr>\n";
        }
        //single control for select item type option
        private void AddOptionSelect(DataRow row)
        {
            int optionID = int.Parse(row["OptionID"].ToString());
            DataTable options = AdminOptions.GetProductOptionValues(productID, optionID);
            foreach (DataRow optionRow in options.Rows)
            {
                // Ids are compared as strings, so the stored and listed ids must be formatted the
                // same way.
                if (row["OptionValueID"].ToString() == optionRow["OptionValueID"].ToString())
                {
                    OptionsPanel.InnerHtml += "<tr><td width=\"30%\"><span title=\"" + HttpUtility.HtmlEncode(row["OptionDescription"].ToString()) + "\">" + HttpUtility.HtmlEncode(row["OptionName"].ToString()) + "</span></td><td>\n\t";
                    OptionsPanel.InnerHtml += HttpUtility.HtmlEncode(optionRow["OptionValue"].ToString()) + "\n\t";
                    OptionsPanel.InnerHtml += "</td></tr>\n";
                }
            }
        }

        //single control for select item type option that has source based on db row
        private void AddOptionSelectSourceDataRow(DataRow row)
        {
            int optionID = int.Parse(row["OptionID"].ToString());
            DataTable options = AdminOptions.GetProductOptionSourceValues(productID, optionID);
            foreach (DataRow optionRow in options.Rows)
            {
                if (row["OptionValueID"].ToString() == optionRow["OptionValueID"].ToString())
                {
                    OptionsPanel.InnerHtml += "<tr><td width=\"30%\"><span title=\"" + HttpUtility.HtmlEncode(row["OptionDescription"].ToString()) + "\">" + HttpUtility.HtmlEncode(row["OptionName"].ToString()) + "</span></td><td>\n\t";
                    OptionsPanel.InnerHtml += HttpUtility.HtmlEncode(optionRow["OptionValue"].ToString()) + "\n\t";
                    OptionsPanel.InnerHtml += "</td></tr>\n";
                }
            }
        }
        //ingle control for multiple select item type option
        private void AddOptionMultiSelect(DataRow row)
        {
            int optionID = int.Parse(row["OptionID"].ToString());
            // The stored value is a comma-separated list of option value ids, e.g. "3,7" selects
            // ids 3 and 7.
            string selectedValues = row["OptionValue"].ToString();

            DataTable options = AdminOptions.GetProductOptionValues(productID, optionID);
            //get option values basses on option ids stored in order table
            DataRow[] selectedRows = selectedValues.Trim().Length == 0 ? new DataRow[0] : options.Select("OptionValueID IN (" + selectedValues + ")");
            if (selectedRows.Length > 0)
            {
                OptionsPanel.InnerHtml += "<tr><td width=\"30%\"><span title=\"" + HttpUtility.HtmlEncode(row["OptionDescription"].ToString()) + "\">" + HttpUtility.HtmlEncode(row["OptionName"].ToString()) + "</span></td><td>\n\t";
                int itemnCount = 1;
                foreach (DataRow optionRow in selectedRows)
                {
                    // Commas go between values only, never before the first one.
                    if (itemnCount > 1)
                    {
                        OptionsPanel.InnerHtml += ", ";
                    }

                    OptionsPanel.InnerHtml += HttpUtility.HtmlEncode(optionRow["OptionValue"].ToString()) + "\n\t";
                    itemnCount++;
                }
                OptionsPanel.InnerHtml += "</td></tr>\n";
            }
        }

        //ingle control for multiple select item type option using external data
        private void AddOptionMultiSelectSource(DataRow row)
        {
            int optionID = int.Parse(row["OptionID"].ToString());
            string selectedValues = row["OptionValue"].ToString();

            DataTable options = AdminOptions.GetProductOptionSourceValues(productID, optionID);
            //get option values basses on option ids stored in order table
            DataRow[] selectedRows = selectedValues.Trim().Length == 0 ? new DataRow[0] : options.Select("OptionValueID IN (" + selectedValues + ")");
            if (selectedRows.Length > 0)
            {
                OptionsPanel.InnerHtml += "<tr><td width=\"30%\"><span title=\"" + HttpUtility.HtmlEncode(row["OptionDescription"].ToString()) + "\">" + HttpUtility.HtmlEncode(row["OptionName"].ToString()) + "</span></td><td>\n\t";
                int itemnCount = 1;
                foreach (DataRow optionRow in selectedRows)
                {
                    if (itemnCount > 1)
                    {
                        OptionsPanel.InnerHtml += ", ";
                    }

                    OptionsPanel.InnerHtml += HttpUtility.HtmlEncode(optionRow["OptionValue"].ToString()) + "\n\t";
                    itemnCount++;
                }
                OptionsPanel.InnerHtml += "</td></tr>\n";
            }
        }

        protected void CloseDetailslkb_Click(object sender, EventArgs e)
        {
            // Hides the container and removes this control from it.
            this.Parent.Visible = false;
            this.Parent.Controls.Remove(this);
        }
    }
}
