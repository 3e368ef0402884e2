/*
 * Shows one free product attached to a product as a link to that product's admin page, with a
 * delete link that removes the pairing and then this control. Setting ProductID decides the path.
 * A non-zero value means the host has also set FreeProductID and ProductName, which are rendered
 * and stored in hidden fields. Left at 0, the IDs and the name are read back from the hidden
 * fields and the link text.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GarlaRix;
using ASPMassFrontend;
using System.Xml.Linq;
using System.Collections.Generic;

namespace CyvoRio.Admin.Controls.Products.Others
{
    public partial class FreeProduct : System.Web.UI.UserControl
    {
        int productID=0;
        int freeProductID;
        string productName;

        protected void Page_Load(object sender, EventArgs e) {
            // The branch is chosen by productID == 0, not by IsPostBack, so a host that does not
            // set ProductID relies on the values rendered earlier.
            if (productID == 0) {
                productID = int.Parse(ProductIDhf.Value);
                freeProductID = int.Parse(FreeProductIDhf.Value);
                productName =  FreeProductlb.InnerText;
            }
            else {
                    FreeProductlb.HRef = FreeProductlb.ResolveUrl("~/Admin/Catalog/Products/Product.aspx?ProductID=" + freeProductID.ToString());
                    FreeProductlb.InnerText = productName;
                    FreeProductIDhf.Value = freeProductID.ToString();
                    ProductIDhf.Value = productID.ToString();
            }
        }

        public string ProductName 
        {
            set {productName = value; }
        }

        public int ProductID 
        {
            get { return productID; }
            set { productID = value; }
        }

        public int FreeProductID 
        {
            get { return freeProductID; }
            set { freeProductID = value; }
        }

        protected void DeleteFreeProduct_Click(object sender, EventArgs e) {
            GarlaRix.AdminProducts.DeleteFreeProduct(productID, freeProductID);
            this.Parent.Controls.Remove(this);
        }
    }
}
