/*
 * Edits one content page chosen by the PageID query value. Page_Load checks login, reads the id
 * and loads the page row into _pageRow, then fills the form from it through SetPageData on the
 * first request only. The update handler saves the form once the URL is found to be free or
 * already this page's. The delete handler removes the page and goes back to CMS.aspx. A missing or
 * unknown id also sends the user back to CMS.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using GarlaRix;

namespace CyvoRio.Admin.Catalog.Content
{
    public partial class CMSPage : System.Web.UI.Page
    {
        private int _pageID;
        private DataRow _pageRow;

        public Master Master
        {
            get
            {
                return (Master)base.Master;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            this.Master.CheckLogedIn();

            // A missing or non-numeric PageID redirects, and Response.Redirect(string) ends the
            // response, so the lookup below never runs with the default id 0.
            if (String.IsNullOrEmpty(this.Request.QueryString["PageID"]) ||
                !int.TryParse(this.Request.QueryString["PageID"], out _pageID))
            {
                Response.Redirect("CMS.aspx");
            }

            DataTable page = GarlaRix.Content.GetPageData(_pageID);

            if (page.Rows.Count > 0)
            {
                _pageRow = page.Rows[0];
            }
            else { Response.Redirect("CMS.aspx"); }

            // Filling only on first load keeps the values the user posted from being overwritten
            // before UpdatePagebtn_Click reads them.
            if (!IsPostBack)
            {
                SetPageData();
            }

            this.Master.SetSectionName("Content");
        }

        private void SetPageData()
        {
            PageNametb.Text = this._pageRow["PageTitle"].ToString();
            PageDesctb.Text = this._pageRow["Description"].ToString();
            PageURLrb.Text = this._pageRow["PageURL"].ToString();
            //fcketitor doesent work with visible false, with property or innerhtml so it should be set here...

            PageContenttb.Value = this._pageRow["Content"].ToString();

            // The flag is compared as the text of a boolean, so only "True" hides the delete
            // controls.
            if (this._pageRow["IsPermanent"].ToString() == "True")
            {
                DeleteTable.Visible = false;
            }
        }

        protected void UpdatePagebtn_Click(object sender, EventArgs e)
        {
            //we want to make sure the PageURL doesent exist or is ours
            DataTable page = GarlaRix.Content.GetPageDataByURL(PageURLrb.Text);

            // A match is a clash only when it belongs to another page: page 5 saving a URL held by
            // page 8 is refused, while page 5 re-saving its own URL passes.
            if (page.Rows.Count > 0 && page.Rows[0]["PageID"].ToString() != this._pageID.ToString())
            {
                this.Master.AddError("The PageURL is already in use by other page.");
                return;
            }

            GarlaRix.Content.UpdatePageContent(this._pageID, PageURLrb.Text, PageNametb.Text, PageDesctb.Text,
                                PageContenttb.Value);
            this.Master.AddMessage("Page Updated");
           
        }

        protected void Deletebtn_Click(object sender, EventArgs e)
        {
            GarlaRix.Content.DeleteContentPage(this._pageID);
            Response.Redirect("CMS.aspx");
        }
    }
}
