/*
 * Admin page for sections and home page content. Page_Load wires client scripts so that typing a
 * section name fills the URL box and resets the URL check state. On the first request it also
 * loads the top and bottom home page text for category 0 into two editors. The check button
 * records whether a URL is free in the UrlOK hidden field. Other handlers add a section, add or
 * remove a product in the top list from a grid checkbox, and save both editor texts.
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

namespace CyvoRio.Admin.Catalog.Sections
{
    public partial class Sections : System.Web.UI.Page
    {
        public Master Master
        {
            get
            {
                return (Master)base.Master;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            Master.CheckLogedIn();
            Master.SetSectionName("Sections");

            // The placeholders are filled in order with the UrlOK id, 0, the check button id, the
            // verify icon URL and the result label id for the client-side SetValueURL call.
            string js = "SetValueURL('{0}',{1},'{2}','{3}','{4}')";

            string scriptVerify = string.Format(js, UrlOK.ClientID, 0, CheckURLbtn.ClientID, CheckURLbtn.ResolveUrl("~/Images/icons/verify.gif"), CheckResulttb.ClientID);

            // On each key press makeUrlFromTo first copies the name into the URL box, then the
            // check state script runs.
            SectionName.Attributes.Add("onkeyup", "makeUrlFromTo('" + SectionName.ClientID + "','" + SectionURL.ClientID + "');" + scriptVerify);
            SectionName.Attributes.Add("onchange", scriptVerify);
            SectionURL.Attributes.Add("onkeyup", scriptVerify);
            if (!IsPostBack)
            {
                SetCategoryContent();
            }
        }

        private void SetCategoryContent()
        {
            DataTable data = AdminCategories.GetCategoryContent(0);
            // Only the first row matching each position is used; if there is no match, that editor
            // stays empty.
            DataRow[] result1 = data.Select("[Position] = 'top'");
            if (result1.Length > 0) { TopFCK.Value = result1[0]["Content"].ToString(); }
            DataRow[] result2 = data.Select("[Position] = 'bottom'");
            if (result2.Length > 0) { BottomFCK.Value = result2[0]["Content"].ToString(); }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            string sectionName = SectionName.Text;
            string sectionUrl = SectionURL.Text;
            string sectionDesc = SectionDesc.Text;

            int newSectionID = 0;
            // Each field needs at least 4 characters; shorter input adds nothing, but the list is
            // still rebound.
            if (sectionName.Length > 3 && sectionUrl.Length > 3 && sectionDesc.Length > 3)
            {
                newSectionID = AdminSections.AddNewSection(sectionName, sectionUrl, sectionDesc);
            }
            SectionsList.DataBind();
        }

        protected void CheckURLbtn_Click(object sender, EventArgs e)
        {
            // Three characters are enough for a URL check.
            if (SectionURL.Text.Length >= 3)
            {
                int existingObjectID = AdminURL.URLExists(SectionURL.Text);
                // URLExists returns 0 when no object uses the URL; any other value is the ID of
                // the object that uses it.
                if (existingObjectID == 0)
                {
                    CheckResulttb.Text = "The url is available";
                    CheckURLbtn.ImageUrl = "~/Images/icons/ok.gif";
                    UrlOK.Value = "1";
                }
                else
                {
                    CheckResulttb.Text = "The url is already in use";
                    CheckURLbtn.ImageUrl = "~/Images/icons/notok.gif";
                    UrlOK.Value = "0";
                }
            }
            else
            {
                CheckResulttb.Text = "The url must have at least 3 characters";
                CheckURLbtn.ImageUrl = "~/Images/icons/error.gif";
                UrlOK.Value = "0";
            }
        }

        protected void CheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            // The checkbox sits in a cell of the row, so Parent.Parent is the GridViewRow, and its
            // index picks the ProductID data key.
            int topID = (int)TopProductsGW.DataKeys[((GridViewRow)cb.Parent.Parent).RowIndex]["ProductID"];
            if (cb.Checked)
            {
                // Category 0 is used for the top list, the same ID the home page content uses.
                AdminProducts.AddProductInTop(topID, 0);
            }
            else
            {
                AdminProducts.DeleteProductTop(topID, 0);
            }
        }

        protected void UpdateHomepageContent_Click(object sender, EventArgs e)
        {
            // The top and bottom texts are saved in two separate calls for category 0.
            AdminCategories.UpdateCategoryContent(0, TopFCK.Value, "Top");
            AdminCategories.UpdateCategoryContent(0, BottomFCK.Value, "Bottom");
        }
    }
}
