/*
 * Edits one tax, given by the TaxID query-string value, and the destinations it applies to. On
 * first load the text boxes, dependency list and enabled box are filled from the tax row, and one
 * Destination control per destination is added to DestinationsPlaceHolder. Saving writes the form
 * back; adding a destination stores it, rebinds the dropdown and rebuilds the destination
 * controls.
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
using DBauer.Web.UI.WebControls;
using CyvoRio.Admin.Controls.Taxes;

namespace CyvoRio.Admin.Catalog.Taxes
{
    public class Tax : System.Web.UI.Page
    {
        protected TextBox TaxNametb;
        protected TextBox TaxDetailstb;
        protected TextBox TaxCodetb;
        protected TextBox TaxRegtb;
        protected DropDownList DependsOndl;
        protected CheckBox Enabledcb;
        protected Button UpdateDetailsbt;
        protected DynamicControlsPlaceholder DestinationsPlaceHolder;
        protected DropDownList NewDestinationdd;
        protected SqlDataSource NewDestinationsDS;
        protected Button AddNewDestination;

        /// <summary>
        /// Set from the query string on every request, postbacks included, so the click handlers
        /// can use it.
        /// </summary>
        private int taxID;
       
        public new Master Master { get { return (Master)base.Master; } }

        protected void Page_Load(object sender, EventArgs e)
        {
            Master.CheckLogedIn();
            Master.SetSectionName("Taxes");

            if (string.IsNullOrEmpty(Request.QueryString["TaxID"]))
            {
                // Nothing more is rendered without a TaxID; a non-numeric value makes int.Parse
                // throw.
                Response.End();
            }
            else
            {
                taxID = int.Parse(Request.QueryString["TaxID"]);
            }

            if (!IsPostBack)
            {
                PopulateDetails();
                PopulateDestinations();
            }
        }

        //populates input boxes with tax details
        private void PopulateDetails()
        {
            // The tax must exist, since an empty result makes Rows[0] throw.
            DataRow row = AdminTaxes.GetTax(taxID).Rows[0];

            TaxNametb.Text = row["TaxName"].ToString();
            TaxDetailstb.Text = row["TaxDetails"].ToString();
            TaxCodetb.Text = row["TaxCode"].ToString();
            TaxRegtb.Text = row["TaxReg"].ToString();
            
            // Boolean columns print as "True" or "False"; index 0 of DependsOndl stands for false
            // and index 1 for true, matching UpdateDetailsbt_Click.
            if(row["DependsOn"].ToString() == "False")
                DependsOndl.SelectedIndex = 0;
            else
                DependsOndl.SelectedIndex = 1;

            if (row["Taxavailable"].ToString() == "True")
                Enabledcb.Checked = true;
            else
                Enabledcb.Checked = false;
        }
        
        //populates destination panel with control per destination
        private void PopulateDestinations()
        {
            Destination destination;
            DataTable destinations = AdminTaxes.GetTaxDestinations(taxID);

            foreach (DataRow row in destinations.Rows)
            {
                destination = (Destination)this.Page.LoadControl("~/Admin/Controls/Taxes/Destination.ascx");
                // Putting the DestinationID in the ID keeps the dynamic control IDs unique.
                destination.ID = "Dest_" + row["DestinationID"].ToString();
                destination.DestinationRow = row;
                destination.TaxID = taxID;

                DestinationsPlaceHolder.Controls.Add(destination);
            }
        }

        protected void AddNewDestination_Click(object sender, EventArgs e)
        {
            // Skips an empty selection and the "0" placeholder item that
            // NewDestinationdd_DataBound adds when there is nothing to choose.
            if(NewDestinationdd.SelectedValue.Length > 0)
            {
                int destinationID = int.Parse(NewDestinationdd.SelectedValue);

                if(destinationID > 0)
                {
                    // call method from Admin layer library
                    AdminTaxes.AddTaxDestination(taxID, destinationID);
                    //redo dropdown and udpate panel with control
                    NewDestinationdd.DataBind();
                    // Clearing first keeps the existing controls from being added twice with the
                    // same Dest_ IDs.
                    DestinationsPlaceHolder.Controls.Clear();
                    PopulateDestinations();
                }
            }
        }     
        
        //populates updated tax values
        protected void UpdateDetailsbt_Click(object sender, EventArgs e)
        {
            // SelectedIndex 1 maps to true and any other index to false, the reverse of the
            // mapping in PopulateDetails.
            bool dependsOn = false;
            //convert dependsOn from selected index to boolean
            if (DependsOndl.SelectedIndex == 1) dependsOn = true;
            
            AdminTaxes.UpdateTaxDetails(taxID, TaxNametb.Text,TaxDetailstb.Text, TaxCodetb.Text, TaxRegtb.Text, dependsOn, Enabledcb.Checked);
            
        }
        //if there are no avilbale destination create first entry for droprow that indicates thgat 
        protected void NewDestinationdd_DataBound(object sender, EventArgs e)
        {
            // Runs after the dropdown is bound; an empty list gets one item with value "0", which
            // AddNewDestination_Click ignores.
            if (NewDestinationdd.Items.Count == 0)
            {
                ListItem item = new ListItem("No destination available", "0");
                NewDestinationdd.Items.Add(item);
            }
        }
    }
}
