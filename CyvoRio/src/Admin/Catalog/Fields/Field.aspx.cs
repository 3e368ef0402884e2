/*
 * Edits one field picked by the FieldID query string and adds values to it. Page_Load parses the
 * ID on every request and fills the name, description and type label only on the first load.
 * UpdateButton_Click saves the name and description, and AddValue_Click stores a new value and
 * rebinds GridView1.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace CyvoRio.Admin.Catalog.Fields
{
    public partial class Field : System.Web.UI.Page
    {
        #region [ Private Members ]
        private int fieldID;
        #endregion

        #region [ Properties ]

        public Master Master
        {
            get
            {
                return (Master)base.Master;
            }
        }
        #endregion

        #region [ Event Handlers ]

        /// <summary>
        /// A missing FieldID ends the response; one that is not an integer makes int.Parse throw.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Master.CheckLogedIn();
            Master.SetSectionName("Fields");
            
            if (string.IsNullOrEmpty(Request.QueryString["FieldID"]))
            {
                Response.End();
            }
            else
            {
                fieldID = int.Parse(Request.QueryString["FieldID"]);
            }
            
            if (!IsPostBack) GetField(fieldID);
        }

        protected void UpdateButton_Click(object sender, EventArgs e)
        {
            string name = FieldName.Text;
            string description = FieldDescription.Text;

            // Parses the query string again into a local that hides the field; it gives the same
            // number Page_Load stored.
            int fieldID = int.Parse(Request.QueryString["FieldID"]);

            // The update runs only when both boxes are non-empty; otherwise nothing is saved and
            // no message is shown.
            if (name.Length > 0 && description.Length > 0)
            {
                GarlaRix.AdminFields.UpdateFIeld(fieldID, name,description);
            }
            
        }

        private void GetField(int fieldID)
        {
            DataTable fieldTable = GarlaRix.AdminFields.GetField(fieldID);

            DataRow fieldValues = fieldTable.Rows[0];

            FieldName.Text = fieldValues["FieldName"].ToString();
            FieldDescription.Text = fieldValues["FieldDescription"].ToString();
            FieldTypeLabel.Text = fieldValues["FieldTypeName"].ToString();
        }

        protected void AddValue_Click(object sender, EventArgs e)
        {
            string name = ValueName.Text;
    
            // GridView1 is rebound whatever AddFieldValue returns, so the grid shows the values as
            // stored.
            bool result = GarlaRix.AdminFields.AddFieldValue(fieldID, name);
           
            GridView1.DataBind();
           
        }
        #endregion

    }
}
