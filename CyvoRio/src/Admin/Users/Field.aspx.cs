/*
 * Edits one user field whose ID comes from the FieldID query string. The first request fills the
 * form from the stored field. UpdateButton_Click saves the name, description and required flag,
 * and AddValue_Click adds a value and rebinds GridView1.
 */
namespace CyvoRio.Admin.Users
{
    using System;
    using System.Data;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using GarlaRix;

    public class Field : System.Web.UI.Page
    {
        protected TextBox FieldName;
        protected TextBox FieldDescription;
        protected Label FieldTypeLabel;
        protected Label FieldLocationlbl;
        protected CheckBox FieldRequiredtb;
        protected Button UpdateButton;
        protected HtmlTable ValuesPanel;
        protected TextBox ValueName;
        protected Button AddValue;
        protected GridView GridView1;
        protected SqlDataSource FieldsValuesDataSource;

        public Master Master
        {
            get { return (Master)base.Master; }
        }

        /// <summary>
        /// Set in Page_Load on every request, postbacks included, so AddValue_Click can use it.
        /// </summary>
        private int fieldID;
        protected void Page_Load(object sender, EventArgs e)
        {
            
            this.Master.CheckLogedIn();
            this.Master.SetSectionName("User Fields");

            // A missing or empty FieldID ends the response; a non-numeric one makes int.Parse
            // throw.
            if (string.IsNullOrEmpty(Request.QueryString["FieldID"]))
            {
                Response.End();
            }
            else
            {
                fieldID = int.Parse(Request.QueryString["FieldID"]);
            }
            if (!IsPostBack)
                GetField(fieldID);

        }
        protected void UpdateButton_Click(object sender, EventArgs e)
        {
            string fieldName = FieldName.Text;
            string fieldDescription = FieldDescription.Text;
            bool fieldRequired = FieldRequiredtb.Checked;
            int fieldID = int.Parse(Request.QueryString["FieldID"]);
            // Both name and description must be non-empty; otherwise nothing is saved and no
            // message is shown.
            if (fieldName.Length > 0 && fieldDescription.Length > 0)
            {
                AdminUsersFields.UpdateUserField(fieldID, fieldName, fieldDescription, fieldRequired);
            }
        }

        private void GetField(int fieldID)
        {
            DataTable dt = AdminUsersFields.GetUserField(fieldID);
            // Rows[0] throws if no field has this ID. The values panel is shown only for field
            // types 3 and 4. The checkbox is ticked when the stored flag prints as "True", which
            // is how a true boolean column converts to text.
            DataRow row = dt.Rows[0];
            FieldName.Text = row["FieldName"].ToString();
            FieldDescription.Text = row["FieldDescription"].ToString();
            FieldTypeLabel.Text = row["FieldTypeName"].ToString();
            if (row["FieldType"].ToString() == "3" || row["FieldType"].ToString() == "4")
                ValuesPanel.Visible = true;

            FieldLocationlbl.Text = AdminUsersFields.GetFieldTypeString(row["FieldLocation"].ToString());
            if (row["FieldRequired"].ToString() == "True")
                FieldRequiredtb.Checked = true;


        }
        protected void AddValue_Click(object sender, EventArgs e)
        {
            string valueName = ValueName.Text;
            bool added = AdminUsersFields.AddUserFieldValue(fieldID, valueName);
            GridView1.DataBind();
        }
    }
}
