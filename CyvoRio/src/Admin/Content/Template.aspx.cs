/*
 * Edits the content of one template, chosen by the TemplateCode query string value. Page_Load
 * checks the login and sends the user to the CMS page when the code is missing or no template
 * matches it. It then keeps the template row in _templateCodeData and fills the labels and the
 * editor only on the first request. UpdatePagebtn_Click saves the editor content only when it
 * still contains every variable listed for the template.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data;
using GarlaRix;

namespace CyvoRio.Admin.Content
{
    public partial class Template : System.Web.UI.Page
    {
        protected string _templateCode;
        protected DataRow _templateCodeData;

        /// <summary>
        /// The master page
        /// </summary>
        public Master Master
        {
            get
            {
                return (Master)base.Master;
            }
        }

        /// <summary>
        /// Page Load Event, Called before Init Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            Master.CheckLogedIn();

            if (string.IsNullOrEmpty(Request.QueryString["TemplateCode"]))
            {
                // Response.Redirect with one argument ends the response, so the lines below do not
                // run for a missing code.
                Response.Redirect("../Catalog/Content/CMS.aspx");
            }
            else
            {
                _templateCode = Request.QueryString["TemplateCode"];
            }

            // Runs on every request, postbacks included, because the update handler reads the
            // variable list from this row.
            _templateCodeData = AdminTemplates.GetTemplate(_templateCode);
            if (_templateCodeData == null)
            {
                Response.Redirect("../Catalog/Content/CMS.aspx");
            }

            if (!IsPostBack)
            {
                PopulateTemplate();
            }

            Master.SetSectionName("Content");
        }

        /// <summary>
        /// Populate template
        /// </summary>
        private void PopulateTemplate()
        {            
            TemplateCodelbl.Text = _templateCodeData["TemplateCode"].ToString();
            TemplateNamelbl.Text = _templateCodeData["TemplateName"].ToString();
            TemplateDesclbl.Text = _templateCodeData["TemplateDesc"].ToString();
            TemplateVariableslbl.Text = _templateCodeData["TemplateVariables"].ToString();
            ContentFCK.Value = _templateCodeData["TemplateContent"].ToString();
        }

        /// <summary>
        /// Updates the current page
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void UpdatePagebtn_Click(object sender, EventArgs e)
        {
            char[] charSeparators = new char[] { '|' };

            // Variables are separated by '|' and empty entries are dropped, so "{A}|{B}||" gives
            // the two entries "{A}" and "{B}".
            string[] vars = _templateCodeData["TemplateVariables"].ToString().Split(charSeparators, StringSplitOptions.RemoveEmptyEntries);

            int errors = 0;

            foreach (string var in vars)
            {
                // Each missing variable adds its own error. With content containing only "{A}",
                // "{B}" is reported once and the template is not saved.
                if (ContentFCK.Value.IndexOf(var, 0) == -1)
                {
                    Master.AddError(string.Format("The {0} template variable was not set", var));
                    errors++;
                }
            }

            if (errors == 0)
            {
                AdminTemplates.UpdateTemplate(_templateCode, ContentFCK.Value);

                Master.AddMessage("Template content was updated");
            }
        }
    }
}
