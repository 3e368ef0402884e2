/*
 * Shows the variants and options chosen for one product line of an order as HTML tables written
 * into VariantsDiv and OptionsPanel. The caller sets StackID, ProductID and OrderID, and both
 * ShowDetails and Page_Load rebuild the output from them. ShowSelectedOptions sends each option
 * row, by its OptionType, to a helper that appends one table row. For select types the helper
 * looks up the chosen value's display text among the product's option values. The close link hides
 * the parent and removes this control from it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ASPMassFrontend;
using GarlaRix;
using ASPMAssBase;

namespace CyvoRio.Controls.Orders
{
	public partial class Product : System.Web.UI.UserControl
	{
		int stackID = 1;
		int productID = 3;
		int orderID = 1;

		protected void Page_Load(object sender, EventArgs e)
		{
			
			ShowSelectedVariants();
			ShowSelectedOptions();
		}

		public int StackID
		{
			set
			{
				stackID = value;
			}
		}

		public int ProductID
		{
			set
			{
				productID = value;
			}
		}

		public int OrderID
		{
			set
			{
				orderID = value;
			}
		}

		public void ShowDetails()
		{
			ShowSelectedVariants();
			ShowSelectedOptions();
		}

		private void ShowSelectedVariants()
		{
			// Assigned rather than appended, so each call rebuilds the table; running ShowDetails
			// and then Page_Load does not duplicate the rows.
			VariantsDiv.InnerHtml = "<table width=\"100%\" class=\"greyborder\">\n\t";
			DataTable variants = Stock.GetProductStackCombinations(productID, stackID);
			
            // An empty combination table means the product was ordered in its base form.
            if (variants.Rows.Count > 0)
            {
                VariantsDiv.InnerHtml += "<tr><td colspan=\"2\"><strong>Product Variants</strong></td></tr>\n\t";
                foreach (DataRow row in variants.Rows)
                {
                    VariantsDiv.InnerHtml += "<tr><td width=\"20%\"><span>" +
                                                                HttpUtility.HtmlEncode(row["VariantName"].ToString()) + "</span></td><td>" +
                                                                row["VariantValue"].ToString() + "</td></tr>";
                }
            }
            else
            {
                VariantsDiv.InnerHtml += "<tr><td colspan=\"2\">Base variant Selected</td></tr>";
            }

			VariantsDiv.InnerHtml += "</table>";
		}

		private void ShowSelectedOptions()
		{
			DataTable options = ASPMassFrontend.Orders.GetOrderStackOptions(orderID, productID, stackID);

            // With no options the panel is not touched and keeps its earlier content.
            if (options.Rows.Count > 0)
            {
                OptionsPanel.InnerHtml = "<table width=\"100%\" class=\"greyborder\">\n\t";
                OptionsPanel.InnerHtml += "<tr><td colspan=\"2\"><strong>Product Options</strong></td></tr>\n\t";

                foreach (DataRow row in options.Rows)
                {
                    // OptionType goes through its string form and is compared with the
                    // BaseValues.OptionType numbers; a type with no case adds no row.
                    switch (int.Parse(row["OptionType"].ToString()))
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
                OptionsPanel.InnerHtml += "</table>\n";
            }
		}
		private void AddOptionFieldBox(DataRow row)
		{
			int OptionID = int.Parse(row["OptionID"].ToString());
			OptionsPanel.InnerHtml += "<tr><td width=\"30%\"><span title=\"" +
										row["OptionDescription"].ToString() +
										"\">" + row["OptionName"].ToString() + "</span></td><td>\n\t";

			// Text input options show the stored text itself, encoded.
			OptionsPanel.InnerHtml +=	HttpUtility.HtmlEncode(row["OptionValue"].ToString())+ "\n\t";
		    OptionsPanel.InnerHtml += "</td></tr>\n";
		}

		private void AddOptionCheckBox(DataRow row)
		{
			int OptionID = int.Parse(row["OptionID"].ToString());
			OptionsPanel.InnerHtml += "<tr><td width=\"30%\"><span title=\"" +
										row["OptionDescription"].ToString() +
										"\">" + row["OptionName"].ToString() + "</span></td><td>\n\t";
			// Check box rows show only the option name, with an empty value cell.
			OptionsPanel.InnerHtml +="\n\t";
		    OptionsPanel.InnerHtml += "</td></tr>\n";
		}
		private void AddOptionSelect(DataRow row)
		{

			int OptionID = int.Parse(row["OptionID"].ToString());
			DataTable values = Options.GetProductOptionValues(productID, OptionID);

			// The chosen OptionValueID is matched by string compare against the product's defined
			// values; no match adds no row.
			foreach (DataRow value in values.Rows)
			{
				if (row["OptionValueID"].ToString() == value["OptionValueID"].ToString())
				{
					OptionsPanel.InnerHtml += "<tr><td width=\"30%\"><span title=\"" +
												row["OptionDescription"].ToString() +
												"\">" + row["OptionName"].ToString() + "</span></td><td>\n\t";
					OptionsPanel.InnerHtml += value["OptionValue"].ToString()+ "\n\t";
					OptionsPanel.InnerHtml += "</td></tr>\n";
				}
			}
		}

		private void AddOptionSelectSourceDataRow(DataRow row)
		{
			int OptionID = int.Parse(row["OptionID"].ToString());
			// Same matching as AddOptionSelect, but the values come from the option's external
			// data source.
			DataTable values = Options.GetProductOptionSourceValues(productID, OptionID);

			foreach (DataRow value in values.Rows)
			{
				if (row["OptionValueID"].ToString() == value["OptionValueID"].ToString())
				{
					OptionsPanel.InnerHtml += "<tr><td width=\"30%\"><span title=\"" +
												row["OptionDescription"].ToString() +
												"\">" + row["OptionName"].ToString() + "</span></td><td>\n\t";
					OptionsPanel.InnerHtml += value["OptionValue"].ToString()+ "\n\t";
					OptionsPanel.InnerHtml += "</td></tr>\n";
				}
			}
		}

		// MultiSelect a selectable option a table of values and the stackvalues is 
		// a list of values

		private void AddOptionMultiSelect(DataRow row)
		{
			int OptionID = int.Parse(row["OptionID"].ToString());
			// For multi-selects OptionValue holds a list of OptionValueIDs placed inside an IN
			// filter, for example "4,7"; a blank list returns before any lookup and adds no row.
			string rowValues = row["OptionValue"].ToString();

			// The product option possible selections
			if (rowValues.Trim().Length == 0) return;
			DataTable values = Options.GetProductOptionValues(productID, OptionID);
			DataRow[] valueRows = values.Select("OptionValueID IN (" + rowValues + ")");

			if (valueRows.Length > 0)
			{
				OptionsPanel.InnerHtml += "<tr><td width=\"30%\"><span title=\"" +
											row["OptionDescription"].ToString() +
											"\">" + row["OptionName"].ToString() + "</span></td><td>\n\t";
				// i counts the values written so that ", " goes before each one but the first; ids
				// "4,7" naming Red and Blue give "Red, Blue".
				int i = 1;
				foreach (DataRow value in valueRows)
				{
					if (i > 1)	OptionsPanel.InnerHtml += ", ";
					OptionsPanel.InnerHtml += value["OptionValue"].ToString()+ "\n\t";
					i++;
				}

				OptionsPanel.InnerHtml += "</td></tr>\n";

			}
		}
		private void AddOptionMultiSelectSource(DataRow row)
		{
			int OptionID = int.Parse(row["OptionID"].ToString());
			string rowValues = row["OptionValue"].ToString();

			// The product option possible selections
			if (rowValues.Trim().Length == 0) return;
			// Same as AddOptionMultiSelect, but the values come from the option's external data
			// source.
			DataTable values = Options.GetProductOptionSourceValues(productID, OptionID);
			DataRow[] valueRows = values.Select("OptionValueID IN (" + rowValues + ")");

			if (valueRows.Length > 0)
			{
				OptionsPanel.InnerHtml += "<tr><td width=\"30%\"><span title=\"" +
											row["OptionDescription"].ToString() +
											"\">" + row["OptionName"].ToString() + "</span></td><td>\n\t";
				int i = 1;
				foreach (DataRow value in valueRows)
				{
					if (i > 1)	OptionsPanel.InnerHtml += ", ";
					OptionsPanel.InnerHtml += value["OptionValue"].ToString()+ "\n\t";
					i++;
				}

				OptionsPanel.InnerHtml += "</td></tr>\n";

			}
		}
		protected void CloseDetailslkb_Click(object sender, EventArgs e)
		{
			// Hiding the parent and removing this control closes the details view; the parent
			// stays hidden until other code shows it again.
			this.Parent.Visible = false;
			this.Parent.Controls.Remove(this);

		}
	}
}
