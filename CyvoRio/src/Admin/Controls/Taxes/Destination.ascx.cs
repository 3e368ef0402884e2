/*
 * Shows and edits the tax formula for one destination of a tax. On the first load, or when a
 * parent assigns DestinationRow during this request, Page_Load fills the name, the formula and
 * both hidden IDs from the row and from the TaxID set beforehand. On later postbacks it restores
 * both IDs from the hidden fields, so the click handlers know which tax and destination to update
 * or delete.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace CyvoRio.Admin.Controls.Taxes
{
    public class Destination : System.Web.UI.UserControl
    {
        protected Label DestinationNamelbl;
        protected HiddenField TaxIDhf;
        protected HiddenField DestinationIDhf;
        protected TextBox Formulatb;
        protected HtmlSelect OptionTypeselect;
        protected HtmlInputText NumericalValue;
        protected Button UpdateFormula;
        protected LinkButton DeleteDestionationTaxlkb;

        private int destinationID = 0;
        private DataRow destinationRow;
        private int taxID;
        private bool updated = false;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack && !updated)
            {
                // int.Parse throws if the hidden fields are empty, so the control must have been
                // rendered from a row at least once.
                destinationID = int.Parse(DestinationIDhf.Value);
                taxID = int.Parse(TaxIDhf.Value);
            }
            else
            {
                destinationID = int.Parse(destinationRow["DestinationID"].ToString());
                DestinationIDhf.Value = destinationID.ToString();
                TaxIDhf.Value = taxID.ToString();
                Formulatb.Text = destinationRow["DestinationFormula"].ToString();
                DestinationNamelbl.Text = destinationRow["DestionationName"].ToString();
            }
        }

        public DataRow DestinationRow
        {
            set
            {
                destinationRow = value;
                updated = true;
            }
        }

        public int TaxID
        {
            set { taxID = value; }
        }

        protected void UpdateFormula_Click(object sender, EventArgs e)
        {
            GarlaRix.AdminTaxes.UpdateTaxFormula(taxID, destinationID, Formulatb.Text);
        }

        protected void DeleteDestionationTaxlkb_Click(object sender, EventArgs e)
        {
            GarlaRix.AdminTaxes.DeleteDestionationTax(taxID, destinationID);
            // After the deletion, the browser is sent back to Tax.aspx for the same tax ID.
            this.Parent.Page.Response.Redirect("Tax.aspx?TaxID=" + taxID.ToString());
        }
    }
}
