/*
 * Admin page that lets a logged-in user drag items in an AjaxControlToolkit ReorderList and save
 * the new order. The What query value picks the item type, and Categories is the only one handled.
 * The list is bound from CategoriesDS on first load and bound again after each save. Saving walks
 * the list in its current order, builds an XML string of item IDs and positions, and hands it to
 * AdminCategories.ReorderCategories.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using AjaxControlToolkit;
using GarlaRix;

namespace CyvoRio.Admin.Tools 
{
    public partial class Reorder : System.Web.UI.Page 
    {
        protected void Page_Load(object sender, EventArgs e) 
        {
            // Response.Redirect with one argument ends the response, so nothing below runs without
            // the session flag.
            if (Session["AdminLogedIn"] == null || Session["AdminLogedIn"].ToString() != "Yes") Response.Redirect("~/Admin/");
            if (String.IsNullOrEmpty(Request["What"]))
            {
                Response.End();
            }
            // A postback keeps the order the user gave the list; MakeUpdate binds it again.
            if (!IsPostBack)
            switch (Request["What"])
            {
                case "Categories":
                    SetCategoriesDS();
                    break;
            }
        }

        private void SetCategoriesDS()
        {
            ItemsReorderLIst.SortOrderField = "CategoryOrder";
            ItemsReorderLIst.DataKeyField = "CategoryOrder";
            CategoriesDS.SelectCommand = "SELECT [CategoryID], [CategoryOrder], [CategoryName] FROM [Categories]";
            ItemsReorderLIst.DataSource = CategoriesDS;
            ItemsReorderLIst.DataBind();
        }

        private void CalculateNewValues() 
        {
            int itemID = 0;
            int itemsCount = 0;
            itemsCount = ItemsReorderLIst.Items.Count;
            HiddenField idhf = null;
            StringBuilder sb = new StringBuilder();

            // With zero or one item there is no order to change, so nothing is saved.
            if (ItemsReorderLIst.Items.Count > 1) 
            {
                sb.AppendFormat("<{0}>","Items");
                for (int i = 0; i < itemsCount; i++) 
                {
                    idhf = (HiddenField)ItemsReorderLIst.Items[i].FindControl("IDhf");
                    // Example: rows with IDs 7, 3 and 9 give <Items><Item id="7"
                    // Order="0"></Item><Item id="3" Order="1"></Item><Item id="9"
                    // Order="2"></Item></Items>. A row whose IDhf does not parse to a positive
                    // number is skipped but still uses up its position.
                    int.TryParse(idhf.Value, out itemID);
                    if (itemID > 0) 
                    {
                        sb.AppendFormat("<Item id=\"{0}\" Order=\"{1}\"></Item>",itemID, i);
                    }
                    itemID = 0;
                }
                sb.AppendFormat("</{0}>", "Items");
                MakeUpdate(sb.ToString());
            }
        }

        protected void UpdateItemsOrderbtn_Click(object sender, EventArgs e) 
        {
            CalculateNewValues();
        }

        protected void MakeUpdate(string xmlStr) 
        {
            switch (Request["What"]) 
            {
                case "Categories":
                    AdminCategories.ReorderCategories(xmlStr);
                    // Binding again after the save shows the order as stored.
                    SetCategoriesDS();
                    break;
            }
        } 
    }
}
