/*
 * Loads one supplier, chosen by the SuplierID query string value, into edit fields and saves the
 * edited fields back through AdminSupliers. Page_Load checks the login, parses the ID into
 * suplierID and fills the fields only on the first request, so a postback keeps what the user
 * typed. Submit_Click then reuses that ID, which Page_Load has already set because load runs
 * before postback click events.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GarlaRix;

namespace CyvoRio.Admin.Catalog.Supliers
{
    public partial class Suplier : System.Web.UI.Page
    {
        protected int suplierID;

        /// <summary>
        /// Accesor for the master page
        /// </summary>
        public Master Master
        {
            get
            {
                return (Master)base.Master;
            }
        }

        /// <summary>
        /// Page Load, called before Page Init
        /// </summary>
        /// <param name="sender">Normal calling object</param>
        /// <param name="e">Normal calling arguments</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            Master.CheckLogedIn();

            Master.SetSectionName("Supliers");

            // A missing or empty SuplierID ends the response with nothing more processed, while a
            // non-numeric value makes int.Parse throw.
            if (string.IsNullOrEmpty(Request.QueryString["SuplierID"]))
            {
                Response.End();
            }
            else
            {
                suplierID = int.Parse(Request.QueryString["SuplierID"]);
            }

            if (!IsPostBack)
            {
                PopulateSuplier();
            }
        }

        /// <summary>
        /// Populates the suplier in the page
        /// </summary>
        private void PopulateSuplier()
        {
            DataTable suplierInfo = AdminSupliers.GetSuplier(suplierID);

            // GetSuplier must return at least one row for this ID, and only the first row is read.
            DataRow dataRow = suplierInfo.Rows[0];

            SuplierNametb.Text = dataRow["SuplierName"].ToString();
            SuplierCompany.Text = dataRow["SuplierCompany"].ToString();
            SuplierAddress.Text = dataRow["SuplierAddress"].ToString();
            SuplierEmail.Text = dataRow["SuplierEmail"].ToString();
            SuplierDetails.Text = dataRow["SuplierDetails"].ToString();
        }

        protected void Submit_Click(object sender, EventArgs e)
        {
            AdminSupliers.UpdateSuplier(suplierID,
                SuplierNametb.Text,
                SuplierCompany.Text,
                SuplierAddress.Text,
                SuplierEmail.Text,
                SuplierDetails.Text);
        }
    }
}
