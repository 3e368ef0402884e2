/*
 * Admin page that shows the specification categories of one catalog category, chosen by the
 * CategoryID query-string value. Each one appears as a SpecificationCategory user control, given
 * its category row and its specifications table. Page_Load rebuilds these controls on every
 * request, postbacks included. AddNewCat_Click adds a new specification category and redirects
 * back so the next request builds the list with it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;

using FredCK.FCKeditorV2;
using DBauer.Web.UI.WebControls;
using GarlaRix;
using ASPMassFrontend;
using ASPMassPayment;

namespace CyvoRio.Admin.Catalog.Sections
{
	/// <summary>
	/// Summary description for Specifications.
	/// </summary>
	public class Specifications : System.Web.UI.Page
	{
        protected ScriptManager ScriptManager1;
        protected PlaceHolder SpecCatPlaceHolder;
        protected TextBox NewSpecCatName;
        protected Button AddNewCat;

        public Master Master
        {
            get { return (Master)Page.Master; }
        }
        public int categoryID;

		protected void Page_Load(object sender, System.EventArgs e)
		{
            // check user logged in
            Master.CheckLogedIn();
            Master.SetSectionName("Categories");
            
            if (string.IsNullOrEmpty(Request.QueryString["CategoryID"]))
            {
                // Without a CategoryID the response stops here, so categoryID is never used as
                // zero.
                Response.End();
            }
            else
            {
                categoryID = int.Parse(Request.QueryString["CategoryID"]);
            }

            // Dynamically loaded controls are not kept between requests, so they are built again
            // on every load, postbacks included, for their state and events to work.
            FillSpecsControl();
        }

        protected void AddNewCat_Click(object sender, EventArgs e)
        {
            string name =NewSpecCatName.Text;
            // Names need at least 2 characters. A one-character name is skipped, but the redirect
            // still happens.
            if (name.Length > 1)
            {
                int newCat = AdminSpecifications.AddSpecificationCategory(categoryID, name);
            }
            // Page_Load built the controls before this insert, so the redirect starts a fresh
            // request whose list includes the new category. The true argument ends this response.
            Response.Redirect("Specifications.aspx?CategoryID=" + categoryID.ToString(), true);
        }
        private void FillSpecsControl()
        {
            DataTable catTable = AdminSpecifications.GetSpecificationsCategories(categoryID);
            DataTable specsTable;
            int specCatID;
            Admin.Controls.Specifications.SpecificationCategory catCtrl;
            foreach (DataRow catRow in catTable.Rows)
            {
                // The SpecCatID column must hold int values for this unboxing cast to succeed.
                specCatID = (int)catRow["SpecCatID"];
                //populate from db
                specsTable = AdminSpecifications.GetSpecifications(specCatID);

                // create the control, and add it to table
                catCtrl = (Admin.Controls.Specifications.SpecificationCategory)Page.LoadControl("~/Admin/Controls/Specifications/SpecificationCategory.ascx");
                // populate the control
                catCtrl.CategoryInfo = catRow;
                catCtrl.CategoryDataTable = specsTable;
                // dynamically add the control to pl
                SpecCatPlaceHolder.Controls.Add(catCtrl);

            }

        }
	}
}
