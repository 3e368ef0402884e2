/*
 * Manufacturer page that requires a numeric ManufacturerID query value and redirects to the error
 * page otherwise. Without PageID, or with PageID 0, it shows FirstPageProducts when the
 * manufacturer has top products and otherwise ProductsListing as page 1; any other PageID shows
 * ProductsListing. It then loads the manufacturer row and puts its name into the master's trail
 * and title. ManufacturerID and PageID expose the parsed values as read-only properties.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using CyvoRio.Controls.Manufacturers;

namespace CyvoRio.Manufacturers {
    public class Manufacturer : System.Web.UI.Page {
		protected int _manufacturerID = 0;
		protected int _pageID = 0;
		protected int _topProductsCount = 0;
		private System.Data.DataRow _manufacturerRow;
		protected PlaceHolder CategoryPlaceHolder;

        protected void Page_Load(object sender, EventArgs e) {
			if (!String.IsNullOrEmpty(Request.QueryString["ManufacturerID"])) {
				if ( !int.TryParse(Request.QueryString["ManufacturerID"], out _manufacturerID )) {
					// Response.Redirect with only a URL ends the response, so no code below runs
					// with a bad or missing ID.
					Response.Redirect("/Errors/Error.aspx");
				}
			} else {
				Response.Redirect("/Errors/Error.aspx");
			}

			if (!String.IsNullOrEmpty(Request.QueryString["PageID"])) {
				// A non-numeric PageID leaves 0, which is handled like the first page.
				int.TryParse(Request.QueryString["PageID"], out _pageID);
			}

			if(_pageID == 0) {
				// Top products decide the first page: a count of zero falls back to the full
				// listing.
				_topProductsCount = ASPMassFrontend.Manufacturers.CountProductsInTopManufacturer(_manufacturerID);
				if (_topProductsCount > 0) {
					FirstPageProducts productsControl = (FirstPageProducts)Page.LoadControl("~/Controls/Manufacturers/FirstPageProducts.ascx");
					CategoryPlaceHolder.Controls.Add(productsControl);
				} else {
					this._pageID = 1; //there are no top products, so the first page shows all the
								  //products through ProductsListing.ascx
					ProductsListing productsControl = (ProductsListing)Page.LoadControl("~/Controls/Manufacturers/ProductsListing.ascx");
					CategoryPlaceHolder.Controls.Add(productsControl);
				}
			} else {
					ProductsListing productsControl = (ProductsListing)Page.LoadControl("~/Controls/Manufacturers/ProductsListing.ascx");
					CategoryPlaceHolder.Controls.Add(productsControl);
			}
			SetManufacturerRow();

            // The manufacturer row is read only after the child control is chosen; a null row from
            // GetManufacturer throws here.
            Master.AddToRoot(_manufacturerRow["ManufacturerName"].ToString(), "");
            Master.SetTitle(_manufacturerRow["ManufacturerName"].ToString());
        }

		private void SetManufacturerRow() {
			this._manufacturerRow = ASPMassFrontend.Manufacturers.GetManufacturer(_manufacturerID);
		}

		public int ManufacturerID {
			get {
				return this._manufacturerID;
			} 
		}

		public int PageID {
			get {
				return _pageID;
			}

		}

		/// <summary>
		/// Hides Page.Master with the front master type so AddToRoot and SetTitle can be called.
		/// </summary>
		public CyvoRio.Front Master {
			get {
				return (CyvoRio.Front) base.Master;
			}
		
		}
    }
}
