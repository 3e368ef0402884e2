/*
 * Shows one specification with buttons to rename it, delete it and show or hide its values grid.
 * SpecID and SpecName come from the parent, and Page_Load writes them to the hidden field and
 * label on every load. New values are inserted through ValuesDS using text from a TextBox inside
 * ValuesGrid, and a delete reloads the whole page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using GarlaRix;

namespace CyvoRio.Admin.Controls.Specifications
{
    public class SelectBoxSpecifications : System.Web.UI.UserControl
    {

        private int specID;
        private string specName;

        protected Label SpecNameLabel;
        protected LinkButton ValueButton;
        protected LinkButton EditButton;
        protected LinkButton DeleteButton;
        protected PlaceHolder RanameSpecPanel;
        protected TextBox NewSpecName;
        protected LinkButton UpdateButton;
        protected LinkButton CancelButon;
        protected HiddenField SpecificationID;
        protected UpdatePanel ValuesUpdatePanel;
        protected GridView ValuesGrid;
        protected SqlDataSource ValuesDS;

        /// <summary>
        /// Runs on every load, so the parent must set SpecID and SpecName on each request;
        /// otherwise the hidden field gets 0 and the label goes empty.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {   
            //save specID in the HiddenField
            SpecificationID.Value = specID.ToString();
            //load specname intro label
            SpecNameLabel.Text = specName;
        }
        //wrapper for specID
        public int SpecID
        {
            get { return specID; } 
            set { specID = value; }
        }
        //wrapper for specName
        public string SpecName
        {
            get { return specName; }
            set { specName = value; }
        }
        //hides or shows specification values grid
        protected void ValueButton_Click(object sender, EventArgs e)
        {
            // Toggles on the panel's current visibility; hiding also disables the grid and
            // disposes the grid and its data source.
            if (!ValuesUpdatePanel.Visible)
            {
                ValuesUpdatePanel.Visible = true;
                ValuesGrid.Enabled = true;
            }
            else
            {
                ValuesUpdatePanel.Visible = false;
                ValuesGrid.Enabled = false;
                ValuesGrid.Dispose();
                ValuesDS.Dispose();
            }
        }
        //adds a new specification value to the database
        protected void AddValueButton_Click(object sender, EventArgs e)
        {
            // Reads the NewValue box from the grid's footer row; its text becomes the SpecValue
            // insert parameter.
            TextBox tb = ValuesGrid.FooterRow.FindControl("NewValue") as TextBox;
            ValuesDS.InsertParameters["SpecValue"].DefaultValue = tb.Text;
            ValuesDS.Insert();
            // Returns the grid to its first page after the insert.
            ValuesGrid.PageIndex = 0;
        }
        protected void AddValueButtona_Click(object sender, EventArgs e)
        {
            LinkButton lb = sender as LinkButton;
            // FindControl on the clicked link searches the link's naming container, so this finds
            // the NewValuea box placed beside it.
            TextBox tb = lb.FindControl("NewValuea") as TextBox;
            ValuesDS.InsertParameters["SpecValue"].DefaultValue = tb.Text;
            ValuesDS.Insert();
            ValuesGrid.PageIndex = 0;
        }
        //deletes the specification with its values; the page opens again without it
        protected void DeleteButton_Click(object sender, EventArgs e)
        {
            // Reloads the same URL only when the delete succeeds, so the specification no longer
            // appears; otherwise the page stays as it is.
            if (AdminSpecifications.DeleteSpecification(specID))
                Response.Redirect(Request.RawUrl);
        }
        //shows editor panel for ture specification name
        protected void EditButton_Click(object sender, EventArgs e)
        {
            NewSpecName.Text = specName;
            RanameSpecPanel.Visible = true;
        }
        protected void CancelButon_Click(object sender, EventArgs e)
        {
            RanameSpecPanel.Visible = false;
        }
        //calls update function in admin library
        protected void UpdateButton_Click(object sender, EventArgs e)
        {
            string newSpecName = NewSpecName.Text;
            bool update = AdminSpecifications.UpdateSpecification(specID, newSpecName);

            // The rename panel closes only when the update reports success, while the label below
            // is set to the typed name in both cases.
            if (update)
                RanameSpecPanel.Visible = false;

            SpecNameLabel.Text = newSpecName; 
        }
    }
}
