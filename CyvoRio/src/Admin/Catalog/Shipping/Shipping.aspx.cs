/*
 * Edits one shipping method chosen by ShippingID in the query string. On the first request
 * PopulateData fills the text boxes, binds the rate, destination and tax lists, and selects the
 * stored values in them. Two link buttons add cost and weight rules by copying text box values
 * into data source insert parameters. Update_Click saves the main fields, then replaces the
 * method's tax links with the selected taxes.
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

namespace CyvoRio.Admin.Catalog.Shipping
{
    public partial class Shipping : System.Web.UI.Page
    {
        /// <summary>
        /// Parsed on every request so postback handlers can use it.
        /// </summary>
        protected int shippingID;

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
            Master.SetSectionName("Shipping");
            // The response ends when there is no ShippingID; a non-numeric value makes Int32.Parse
            // throw.
            if (String.IsNullOrEmpty(Request.QueryString["ShippingID"]))
            {
                Response.End();
            }
            else
            {
                shippingID = Int32.Parse(Request.QueryString["ShippingID"]);
            }
            if (!IsPostBack)
            {
                PopulateData();
            }
        }

        private void PopulateData()
        {
            // Only the first row is used, so the shipping method must exist.
            DataRow shippingData = AdminShipping.GetShipping(shippingID).Rows[0];
            ShippingMethodtb.Text = shippingData["ShippingName"].ToString();
            ShippingDetailstb.Text = shippingData["ShippingDesc"].ToString();
            DeliveryTimetb.Text = shippingData["DeliveryTime"].ToString();
            WightLimitUptb.Text = shippingData["WeightLimitUp"].ToString();
            WightLimitDowntb.Text = shippingData["WeightLimitDown"].ToString();

            // Binding first creates the items, since there is nothing to select before DataBind;
            // the loop stops at the first item whose value matches the stored service ID.
            RateCalculation.DataBind();
            ListItem li;
            foreach (Object item in RateCalculation.Items)
            {
                li = (ListItem)item;
                if (li.Value == shippingData["ShippingServiceID"].ToString())
                {
                    li.Selected = true;
                    break;
                }
            }

            Destinationdd.DataBind();
            foreach (Object item in Destinationdd.Items)
            {
                li = (ListItem)item;
                if (li.Value == shippingData["DestinationID"].ToString())
                {
                    li.Selected = true;
                    break;
                }
            }

            // The box is only ever ticked here; an unavailable method keeps the checkbox's default
            // state.
            if (shippingData["ShippingAvailable"].ToString() == "True")
            {
                Availablecb.Checked = true;
            }

            //set taxes
            DataTable selectedTaxes = AdminShipping.GetShippingTaxes(shippingID);
            // Each list item is tested against the linked taxes with a Select filter built from
            // its value, for example "TaxID=4".
            TaxesListBox.DataBind();
            foreach (Object item in TaxesListBox.Items)
            {
                li = (ListItem)item;
                if (selectedTaxes.Select("TaxID=" + li.Value).Length > 0)
                {
                    li.Selected = true;
                }
            }
        }

        protected void AddCostDependecy_Click(object sender, EventArgs e)
        {
            // The values are copied as text into the insert parameters, Insert runs, the grid is
            // rebound to show the new row, and the boxes are cleared for the next entry.
            Shipping_Methods_CostsDS.InsertParameters["CostLimit"].DefaultValue = PriceMoreThantb.Text;
            Shipping_Methods_CostsDS.InsertParameters["ShippingDiscount"].DefaultValue = PriceDiscountValue.Text;
            Shipping_Methods_CostsDS.Insert();
            CostsGV.DataBind();
            PriceMoreThantb.Text = "";
            PriceDiscountValue.Text = "";
        }

        protected void AddWeightDependecy_Click(object sender, EventArgs e)
        {
            // Same steps as AddCostDependecy_Click, applied to weight rules.
            WeightDS.InsertParameters["AboveLimit"].DefaultValue = AboveLimit.Text;
            WeightDS.InsertParameters["ShippingPrice"].DefaultValue = WeightCost.Text;
            WeightDS.Insert();
            WeightGV.DataBind();
            AboveLimit.Text = "";
            WeightCost.Text = "";
        }

        protected void Update_Click(object sender, EventArgs e)
        {
            // An empty or non-numeric limit is saved as 0.
            decimal limit = 0;
            Decimal.TryParse(WightLimitUptb.Text, out limit);
            decimal limit2 = 0;
            Decimal.TryParse(WightLimitDowntb.Text, out limit2);
            // Int32.Parse throws if either list has no numeric selected value.
            AdminShipping.UpdateShippingDetails(shippingID, ShippingMethodtb.Text, ShippingDetailstb.Text, DeliveryTimetb.Text, limit, limit2, Int32.Parse(RateCalculation.SelectedValue),
                Int32.Parse(Destinationdd.SelectedValue), Availablecb.Checked);

            // Deleting and then re-adding makes the stored tax set match the current selection
            // exactly.
            AdminShipping.DeleteShippingTaxes(shippingID);
            int taxID;
            foreach (ListItem item in TaxesListBox.Items)
            {
                if (item.Selected)
                {
                    taxID = Int32.Parse(item.Value);
                    AdminShipping.AddShippingTax(shippingID, taxID);
                }
            }
        }
    }
}
