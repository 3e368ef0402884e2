/*
 * Admin form for creating a product. Editing the name or URL boxes runs client script, and the URL
 * check button asks AdminURL.URLExists whether the URL is free. Categories are picked in a tree
 * and copied into a check box list. Unticking an entry there drops it and unchecks its tree node.
 * On submit the form fields are parsed and the URL is checked again. The product is inserted only
 * when that check returns 0. Each ticked category is then linked to the new ID before the page
 * redirects to the product's own page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Collections.Generic;
using GarlaRix;
using GarlaRix.CategoryHierarchy;

namespace CyvoRio.Admin.Catalog.Products
{
public class AddProduct : System.Web.UI.Page
{
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.WebControls.TextBox ProductName;
    protected global::System.Web.UI.UpdatePanel ProductURlUpdatePanel;
    protected global::System.Web.UI.WebControls.TextBox ProductURL;
    protected global::System.Web.UI.WebControls.ImageButton CheckURLbtn;
    protected global::System.Web.UI.WebControls.Label CheckResulttb;
    protected global::System.Web.UI.WebControls.HiddenField UrlOK;
    protected global::System.Web.UI.WebControls.CustomValidator UrlOKValidator;
    protected global::System.Web.UI.WebControls.TextBox ProductCode;
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;
    protected global::System.Web.UI.WebControls.CheckBoxList CategoriesCheckBoxList;
    protected global::System.Web.UI.WebControls.LinkButton ExpandTree;
    protected global::System.Web.UI.WebControls.LinkButton LinkButton1;
    protected global::System.Web.UI.WebControls.TreeView CategoriesTreeView;
    protected global::System.Web.UI.WebControls.Button UpdateCategories;
    protected global::System.Web.UI.WebControls.DropDownList ManufDropDown;
    protected global::AjaxControlToolkit.ListSearchExtender ManufDropDown_ListSearchExtender;
    protected global::System.Web.UI.WebControls.SqlDataSource ManufaDataSource;
    protected global::System.Web.UI.WebControls.TextBox BasePrice;
    protected global::System.Web.UI.WebControls.TextBox MinOrder;
    protected global::AjaxControlToolkit.NumericUpDownExtender MinOrder_NumericUpDownExtender;
    protected global::System.Web.UI.WebControls.TextBox Comision;
    protected global::System.Web.UI.WebControls.CheckBox ListPriceEnable;
    protected global::System.Web.UI.WebControls.TextBox ListPriceValue;
    protected global::FredCK.FCKeditorV2.FCKeditor BigDescription;
    protected global::System.Web.UI.HtmlControls.HtmlTextArea SmallDesc;
    protected global::System.Web.UI.UpdatePanel UpdatePanel2;
    protected global::System.Web.UI.WebControls.CheckBox HideNotInStock;
    protected global::System.Web.UI.WebControls.CheckBox TRackInventory;
    protected global::System.Web.UI.WebControls.DropDownList StockActionList;
    protected global::System.Web.UI.WebControls.CheckBox SpecialProducts;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell calltd;
    protected global::System.Web.UI.WebControls.TextBox SpecialProductsUntil;
    protected global::AjaxControlToolkit.CalendarExtender SpecialProductsCall;
    protected global::System.Web.UI.WebControls.ImageButton SpecProdCalImg;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
    protected global::System.Web.UI.WebControls.CheckBox ProductIsAvailable;
    protected global::System.Web.UI.WebControls.CheckBox ProductIsHIdden;
    protected global::System.Web.UI.WebControls.CheckBox ReturnableProduct;
    protected global::System.Web.UI.WebControls.TextBox ReturnableDays;
    protected global::System.Web.UI.WebControls.TextBox ModifiedDate;
    protected global::AjaxControlToolkit.CalendarExtender ModifiedCalExtender;
    protected global::System.Web.UI.WebControls.ImageButton ModImgUrl;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
    protected global::System.Web.UI.WebControls.TextBox CreatedDate;
    protected global::AjaxControlToolkit.CalendarExtender CreatedCalExtender;
    protected global::System.Web.UI.WebControls.ImageButton CreatedImgUrl;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
    protected global::System.Web.UI.WebControls.Button Button1;



    public Master Master
    {
        get { return (Master)base.Master; }
    } //End Property Master

    protected void Page_Load(object sender, EventArgs e)
    {
        this.Master.CheckLogedIn();
        this.Master.SetSectionName("Products");
        // One client call string shared by three handlers. Its arguments are the UrlOK hidden
        // field's id, the number 0, the check button's id, the verify icon's path and the result
        // label's id.
        string strfunctioncall = "SetValueURL('{0}',{1},'{2}','{3}','{4}')";
        string functioncall = string.Format(strfunctioncall, UrlOK.ClientID, 0, CheckURLbtn.ClientID, CheckURLbtn.ResolveUrl("~/Images/icons/verify.gif"), CheckResulttb.ClientID);
        // On each key press in the name box, makeUrlFromTo runs with the name and URL box ids,
        // followed by the shared call.
        ProductName.Attributes.Add("onkeyup", "makeUrlFromTo('" + ProductName.ClientID + "','" + ProductURL.ClientID + "');" + functioncall);
        ProductName.Attributes.Add("onchange", functioncall);
        ProductURL.Attributes.Add("onkeyup", functioncall);
        // Tree and dates are set only on first load, so postbacks keep the admin's checks and any
        // edited dates.
        if (!IsPostBack)
        {
            MakeCategoriesTree();
            ModifiedDate.Text = DateTime.Now.ToShortDateString();
            CreatedDate.Text = DateTime.Now.ToShortDateString();
        }


    }

    private void MakeCategoriesTree()
    {
        CategoryCollection cc = Common.GetRootCategories(0);
        CategoriesTreeView.DataSource = cc;
        CategoriesTreeView.ShowLines = true;
        CategoriesTreeView.DataBind();
        foreach (TreeNode tn in CategoriesTreeView.Nodes)
        {
            if (tn.Parent == null)
                tn.ShowCheckBox = false;
            else
                tn.ShowCheckBox = true;
        }
    }

    /// <summary>
    /// Rebuilds the list from scratch from the tree's checked nodes, with each item ticked. The
    /// item value is the node's DataPath. SubmitButton_Click runs int.Parse on each value, so the
    /// DataPath must be a numeric category ID.
    /// </summary>
    protected void UpdateCategories_Click(object sender, EventArgs e)
    {
        CategoriesCheckBoxList.Items.Clear();
        foreach (TreeNode tn in CategoriesTreeView.CheckedNodes)
        {
            string itemText = tn.Text;
            string itemVal = tn.DataPath.ToString();
            ListItem li = new ListItem(itemText, itemVal, true);
            li.Selected = true;
            li.Attributes.Add("readeonly", "readonly");
            CategoriesCheckBoxList.Items.Add(li);
        }
        CategoriesTreeView.CollapseAll();
    }

    /// <summary>
    /// Keeps the list and the tree in step. Any unticked list item is removed, and each checked
    /// tree node whose DataPath equals that item's value is unchecked.
    /// </summary>
    protected void CategoriesCheckBoxList_SelectedIndexChanged(object sender, EventArgs e)
    {
        List<ListItem> toremove = new List<ListItem>();
        List<TreeNode> toUncheck = new List<TreeNode>();

        foreach (ListItem li in CategoriesCheckBoxList.Items)
        {
            if (!li.Selected)
                toremove.Add(li);
        }
        // Items are first gathered into toremove, then removed here. This way the Items collection
        // is not changed while it is being walked.
        foreach (ListItem li in toremove)
        {
            foreach (TreeNode tn in CategoriesTreeView.CheckedNodes)
            {
                if (li.Value == tn.DataPath)
                {
                    toUncheck.Add(tn);
                }
            }
            CategoriesCheckBoxList.Items.Remove(li);
        }
        toremove.Clear();
        // Nodes are unchecked only after both loops finish, so CheckedNodes stays unchanged while
        // it is being iterated.
        foreach (TreeNode tn in toUncheck)
        {
            tn.Checked = false;
        }
        toUncheck.Clear();

    }

    protected void ListPriceEnable_CheckedChanged(object sender, EventArgs e)
    {
        if (ListPriceEnable.Checked)
        {
            ListPriceValue.Enabled = true;
        }
        else
        {
            // Clearing the box means submit sees empty text and stores a list price of 0.
            ListPriceValue.Enabled = false;
            ListPriceValue.Text = "";
        }

    }

    protected void SpecialProducts_CheckedChanged(object sender, EventArgs e)
    {
        if (SpecialProducts.Checked)
        {
            // The required validator is on only while the special box is ticked, so an until-date
            // is needed only for special products.
            SpecialProductsUntil.Enabled = true;
            RequiredFieldValidator1.Enabled = true;
        }
        else
        {
            SpecialProductsUntil.Enabled = false;
            RequiredFieldValidator1.Enabled = false;
            SpecialProductsUntil.Text = "";
        }
    }
    protected void ReturnableProduct_CheckedChanged(object sender, EventArgs e)
    {
        if (ReturnableProduct.Checked)
        {
            ReturnableDays.Enabled = true;
        }
        else
        {
            // Clearing the box makes submit keep the return days at 0.
            ReturnableDays.Enabled = false;
            ReturnableDays.Text = "";
        }
    }

    protected void ExpandTree_Click(object sender, EventArgs e)
    {
        CategoriesTreeView.ExpandAll();
    }

    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        CategoriesTreeView.CollapseAll();
    }

    /// <summary>
    /// Manufacturer, minimum order, stock action and both dates are read with Parse, which throws
    /// on text that does not parse. Prices and commission use TryParse and fall back to 0.
    /// </summary>
    protected void SubmitButton_Click(object sender, EventArgs e)
    {
        string prName = ProductName.Text;
        string prCode = ProductCode.Text;
        string prUrl = ProductURL.Text;
        int prmanId = int.Parse(ManufDropDown.SelectedValue);
        decimal prBasePrice = 0;
        decimal.TryParse(BasePrice.Text, out prBasePrice);
        short prMinOrder = short.Parse(MinOrder.Text);
        decimal prComision = 0;
        decimal.TryParse(Comision.Text, out prComision);
        decimal prListPrice;
        if (ListPriceEnable.Checked && ListPriceValue.Text.Length > 0)
        {
            // A failed TryParse sets prListPrice to 0. For example, "abc" is stored as 0.
            decimal.TryParse(ListPriceValue.Text, out prListPrice);
        }
        else
            prListPrice = 0;
        string prBigDescr = BigDescription.Value;
        string prSmallDescr = SmallDesc.InnerText;
        bool prHideNotInStock = HideNotInStock.Checked;
        bool prTrackInventory = TRackInventory.Checked;
        short prStockAecATion = short.Parse(StockActionList.SelectedValue);
        bool prIsSpecialUntil = SpecialProducts.Checked;
        DateTime prSpecialProductUnil = DateTime.Parse("1/1/1753 12:00:00 AM");
        // A failed TryParse overwrites the preset value with DateTime.MinValue. For example, an
        // empty box gives year 1. That is earlier than now, so the next check restores the
        // 1/1/1753 value. Any past date typed in is replaced the same way.
        DateTime.TryParse(SpecialProductsUntil.Text, out prSpecialProductUnil);
        if (prSpecialProductUnil < DateTime.Now)
        {
            prSpecialProductUnil = DateTime.Parse("1/1/1753 12:00:00 AM");
        }
        bool prAvailable = ProductIsAvailable.Checked;
        bool prHidden = ProductIsHIdden.Checked;
        bool prReturnable = ReturnableProduct.Checked;
        short prReturnDays = 0;
        // Days are read only for a returnable product with text in the box; otherwise, or when
        // parsing fails, they stay 0.
        if (prReturnable && ReturnableDays.Text.Length > 0)
        {
            short.TryParse(ReturnableDays.Text, out prReturnDays);
        }
        DateTime prMod = DateTime.Parse(ModifiedDate.Text);
        DateTime prCreated = DateTime.Parse(CreatedDate.Text);

        // The URL is checked again at submit time, because it may have been taken since the check
        // button was pressed. A nonzero result skips the insert. newprodid then stays 0 and the
        // form simply shows again.
        int urlweight = AdminURL.URLExists(prUrl);
        int newprodid = 0;
        if (urlweight == 0)
        {
            newprodid = AdminProducts.AddNewProduct(prName, prUrl, prCode, prmanId, prBasePrice, prMinOrder, prComision, prListPrice,
                prBigDescr, prSmallDescr, prHideNotInStock, prTrackInventory, prStockAecATion, prIsSpecialUntil, prSpecialProductUnil,
                prAvailable, prHidden, prReturnable, prReturnDays, prMod, prCreated);

        }
        // Only a positive ID counts as a saved product. Every ticked list item is linked to it.
        // The redirect then ends the response, so no code after it runs.
        if (newprodid > 0)
        {
            //for each cat selected insert it
            int catid;
            foreach (ListItem li in CategoriesCheckBoxList.Items)
            {
                if (li.Selected)
                {
                    catid = int.Parse(li.Value);
                    AdminProducts.AddProductToCategory(newprodid, catid);
                }
            }
            
            //redirect
            Response.Redirect("Product.aspx?ProductID=" + newprodid, true);
        }
    }

    protected void CheckURLbtn_Click(object sender, EventArgs e)
    {
        // URLs shorter than 3 characters are refused without a lookup. UrlOK becomes "1" only when
        // the lookup returns 0; every other path sets it to "0" and shows a matching icon and
        // message.
        if (ProductURL.Text.Length >= 3)
        {
            int urlweight = AdminURL.URLExists(ProductURL.Text);
            if (urlweight == 0)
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
}
}
