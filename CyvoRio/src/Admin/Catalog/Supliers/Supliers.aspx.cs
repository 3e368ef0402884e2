/*
 * Admin list of Supliers records with optional name and company filters and a box to create a new
 * record. SubmitFilter_Click appends a WHERE clause with LIKE parameters to SupliersDS's select
 * command, replaces the select parameters to match, and rebinds SupliersGV. AddSuplier_Click
 * creates the record and redirects to its detail page.
 */
using System;
using System.Web.UI.WebControls;

using GarlaRix;
using ASPMAssBase;
using ASPMassFrontend;
using DBauer.Web.UI.WebControls;

namespace CyvoRio.Admin.Catalog.Supliers
{
	/// <summary>
	/// Summary description for Supliers.
	/// </summary>
	public class Supliers : System.Web.UI.Page
	{
        protected LinkButton ToogleFilter;
        protected TextBox SuplierNameFilter;
        protected TextBox SuplierCompanyFilter;
        protected LinkButton SubmitFilter;
        protected GridView SupliersGV;
        protected SqlDataSource SupliersDS;
        protected TextBox NewSuplierName;
        protected Button AddSuplier;

        public Master Master
        {
            get { return (Master)Page.Master; }
        }

		protected void Page_Load(object sender, System.EventArgs e)
		{
            // check user logged in
            Master.CheckLogedIn();
            Master.SetSectionName("Supliers");
		}
        
        protected void SubmitFilter_Click(object sender, EventArgs e)
        {
            // Filter by user Suplier Name and Suplier Company
            if (SuplierNameFilter.Text.Length>0 && SuplierCompanyFilter.Text.Length>0)
            {
                // Wrapping the parameter in '%' matches it anywhere in the column, so "ac" finds
                // "Acme" or "Pacific". The typed text goes in as a parameter, not into the command
                // text.
                SupliersDS.SelectCommand += " WHERE (([SuplierName] LIKE '%' + @SuplierName + '%') AND ([SuplierCompany] LIKE '%' + @SuplierCompany + '%'))";
                // Clearing first leaves exactly the parameters named in the added clause;
                // parameters are matched by name, so their order does not matter.
                SupliersDS.SelectParameters.Clear();
                SupliersDS.SelectParameters.Add("SuplierCompany", TypeCode.String, SuplierCompanyFilter.Text);
                SupliersDS.SelectParameters.Add("SuplierName", TypeCode.String, SuplierNameFilter.Text);
            }
            else if (SuplierNameFilter.Text.Length > 0)
            {
                //Filter by Suplier Name
                SupliersDS.SelectCommand += " WHERE ([SuplierName] LIKE '%' + @SuplierName + '%') ";
                SupliersDS.SelectParameters.Clear();
                SupliersDS.SelectParameters.Add("SuplierName", TypeCode.String, SuplierNameFilter.Text);
            }
            else if (SuplierCompanyFilter.Text.Length > 0)
            {
                //Filter by Suplier Company
                SupliersDS.SelectCommand += " WHERE ([SuplierCompany] LIKE '%' + @SuplierCompany + '%') ";
                SupliersDS.SelectParameters.Clear();
                SupliersDS.SelectParameters.Add("SuplierCompany", TypeCode.String, SuplierCompanyFilter.Text);
            }
            // This runs even when both boxes are empty, reloading the grid with the command
            // unchanged.
            SupliersGV.DataBind();
        }
        protected void AddSuplier_Click(object sender, EventArgs e)
        {

            string name = NewSuplierName.Text;
            // An empty name does nothing, so no blank record is created.
            if (NewSuplierName.Text.Length > 0)
            {
                int id = AdminSupliers.AddNewSuplier(name);
                // The returned id opens the new record's detail page, and Redirect ends this
                // response.
                Response.Redirect("Suplier.aspx?SuplierID="+id.ToString());
            }
        }

    }
}
