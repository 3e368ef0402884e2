using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using ASPMassFrontend;
using Addresses = CyvoRio.Controls.Orders.Addresses;

namespace CyvoRio.Orders
{
    /// <summary>
    /// Checkout step with the order's address fields, its shipping method and its totals.
    /// Finishing leaves the order waiting for payment.
    /// </summary>
    public partial class OrderStep2 : System.Web.UI.Page
    {
        protected int userID = 0;
        private int shippingMethodID = 0;
        private DataRow orderDetails;
        private DataTable orderProducts, taxesTable;
        private decimal baseTotal = 0, taxesTotal = 0, subTotal = 0, weightTotal = 0, shippingCharges = 0,
            shippingDiscounts = 0, shippingTax = 0, shippingTotal = 0, overalTax = 0, finalPrice = 0;

        public Front Master
        {
            get { return (Front)base.Master; }
        }

        /// <summary>
        /// The session's order, stored in Session["OrderID"] by the product page; 0 when there is
        /// none.
        /// </summary>
        public int OrderID
        {
            get
            {
                int orderID = 0;
                if (Session["OrderID"] != null)
                {
                    int.TryParse(Session["OrderID"].ToString(), out orderID);
                }
                return orderID;
            }
        }

        /// <summary>
        /// The order is given to the signed-in user, so a visitor logs in first. Only the first
        /// load fills the form; the field controls are kept by their placeholders.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["LogedIn"] == null || Session["LogedIn"].ToString() != "Yes" || Session["UserID"] == null
                || !int.TryParse(Session["UserID"].ToString(), out userID))
            {
                Response.Redirect(Page.ResolveUrl("~/Users/Login.aspx"));
            }
            if (OrderID == 0)
            {
                Response.Redirect("OrderStep1.aspx");
            }
            Master.SetTitle("Checkout");
            if (!IsPostBack)
            {
                ASPMassFrontend.Orders.SetUserIDToOrderID(OrderID, userID);
                SetOrderDetails();
            }
        }

        /// <summary>
        /// The totals follow what the postback saved.
        /// </summary>
        protected void Page_PreRender(object sender, EventArgs e)
        {
            CalculateTotals();
        }

        #region Addresses
        /// <summary>
        /// Fills the form from the order's contact details, addresses and fields. Only the exact
        /// text "False" shows a separate shipping address.
        /// </summary>
        private void SetOrderDetails()
        {
            orderDetails = ASPMassFrontend.Orders.GetOrderDetails(OrderID);
            FullNameContacttb.Text = orderDetails["FullName"].ToString();
            EmailContacttb.Text = orderDetails["Email"].ToString();
            PhoneContacttb.Text = orderDetails["Phone"].ToString();
            SetAddress(ASPMassFrontend.Orders.GetOrderBilling(OrderID), FullNameBillingtb, AddressBillingtb, OtherCityBillingtb,
                ZipCodeBillingtb, CountriesBillingccdd, StatesBillingccdd, CityBillingccdd);
            SetAddress(ASPMassFrontend.Orders.GetOrderShipping(OrderID), FullNameShippingtb, AddressShippingtb, OtherCityShippingtb,
                ZipCodeShippingtb, CountriesShippingccdd, StatesShippingccdd, CitiesShippingccdd);
            AddFields(ASPMassFrontend.Orders.GetOrderOptions(OrderID), ContactInformationPanel, 1);
            AddFields(ASPMassFrontend.Orders.GetOrderBillingOptions(OrderID), BillingPanel, 2);
            AddFields(ASPMassFrontend.Orders.GetOrderShippingOptions(OrderID), ShippingPanel, 3);
            ShippingSameAsBilling.Checked = orderDetails["SameAsBilling"].ToString() != "False";
            ShowShippingPanel.Visible = !ShippingSameAsBilling.Checked;
        }

        /// <summary>
        /// With no address row the fields stay empty. A city is picked from the list only when no
        /// other city is typed.
        /// </summary>
        private void SetAddress(DataTable data, TextBox fullName, TextBox address, TextBox otherCity, TextBox zipCode,
            CascadingDropDown country, CascadingDropDown state, CascadingDropDown city)
        {
            if (data.Rows.Count > 0)
            {
                DataRow row = data.Rows[0];
                fullName.Text = row["FullName"].ToString();
                address.Text = row["Address"].ToString();
                otherCity.Text = row["OtherCity"].ToString();
                zipCode.Text = row["ZipCode"].ToString();
                country.SelectedValue = row["CountryID"].ToString();
                state.SelectedValue = row["StateID"].ToString();
                if (otherCity.Text.Length == 0)
                {
                    city.SelectedValue = row["CityID"].ToString();
                }
            }
        }

        /// <summary>
        /// FieldType 1 builds a text box, 2 a check box and 3 a select box; any other type is
        /// skipped. location 1 is contact, 2 billing and 3 shipping, and gives IDs such as
        /// "UserFieldUC_2_15".
        /// </summary>
        private void AddFields(DataTable fields, Control panel, int location)
        {
            foreach (DataRow row in fields.Rows)
            {
                Control field = null;
                switch (row["FieldType"].ToString())
                {
                    case "1":
                        Addresses.TextField textField = (Addresses.TextField)LoadControl("~/Controls/Orders/Addresses/TextField.ascx");
                        textField.FieldRow = row;
                        textField.FieldLocation = location;
                        field = textField;
                        break;
                    case "2":
                        Addresses.CheckBoxField checkBoxField = (Addresses.CheckBoxField)LoadControl("~/Controls/Orders/Addresses/CheckBoxField.ascx");
                        checkBoxField.FieldRow = row;
                        checkBoxField.FieldLocation = location;
                        field = checkBoxField;
                        break;
                    case "3":
                        Addresses.SelectBox selectBox = (Addresses.SelectBox)LoadControl("~/Controls/Orders/Addresses/SelectBox.ascx");
                        selectBox.FieldRow = row;
                        selectBox.FieldLocation = location;
                        field = selectBox;
                        break;
                }
                if (field != null)
                {
                    field.ID = "UserFieldUC_" + location.ToString() + "_" + row["FieldID"].ToString();
                    panel.Controls.Add(field);
                }
            }
        }

        /// <summary>
        /// The choice is stored on the order straight away, since the shipping methods follow the
        /// address it picks.
        /// </summary>
        protected void ShippingSameAsBilling_CheckedChanged(object sender, EventArgs e)
        {
            ShowShippingPanel.Visible = !ShippingSameAsBilling.Checked;
            ASPMassFrontend.Orders.SetOrderSameAsBilling(OrderID, ShippingSameAsBilling.Checked);
        }

        protected void Updatebtn_Click(object sender, EventArgs e)
        {
            UpdateOrderInformations();
        }

        /// <summary>
        /// An address is saved only when its country and state parse; an empty city is saved as
        /// 0. Shipping copies the billing values when "same as billing" is ticked.
        /// </summary>
        private void UpdateOrderInformations()
        {
            ASPMassFrontend.Orders.UpdateOrderContactInformation(OrderID, EmailContacttb.Text, FullNameContacttb.Text, PhoneContacttb.Text);
            int countryID = 0, stateID = 0, cityID = 0;
            if (int.TryParse(CountriesBillingdd.SelectedValue, out countryID) && int.TryParse(StatesBillingdd.SelectedValue, out stateID))
            {
                int.TryParse(CityBillingdd.SelectedValue, out cityID);
                ASPMassFrontend.Orders.UpdateOrderBillingInformation(OrderID, AddressBillingtb.Text, FullNameBillingtb.Text,
                    countryID, stateID, cityID, OtherCityBillingtb.Text, ZipCodeBillingtb.Text);
            }
            if (ShippingSameAsBilling.Checked)
            {
                ASPMassFrontend.Orders.UpdateOrderShippingInformation(OrderID, AddressBillingtb.Text, FullNameBillingtb.Text,
                    countryID, stateID, cityID, OtherCityBillingtb.Text, ZipCodeBillingtb.Text);
            }
            else if (int.TryParse(CountriesShippingdd.SelectedValue, out countryID) && int.TryParse(StatesShippingdd.SelectedValue, out stateID))
            {
                cityID = 0;
                int.TryParse(CitiesShippingdd.SelectedValue, out cityID);
                ASPMassFrontend.Orders.UpdateOrderShippingInformation(OrderID, AddressShippingtb.Text, FullNameShippingtb.Text,
                    countryID, stateID, cityID, OtherCityShippingtb.Text, ZipCodeShippingtb.Text);
            }
        }
        #endregion

        #region Totals
        protected void ShippingMethodsdd_SelectedIndexChanged(object sender, EventArgs e)
        {
            int.TryParse(ShippingMethodsdd.SelectedValue, out shippingMethodID);
            ASPMassFrontend.Orders.UpdateOrderShippingID(OrderID, shippingMethodID);
        }

        /// <summary>
        /// Saves the form and the totals; a priced order with a shipping method then waits for
        /// payment, and the session starts a new cart.
        /// </summary>
        protected void Finishbtn_Click(object sender, EventArgs e)
        {
            UpdateOrderInformations();
            CalculateTotals();
            if (finalPrice > 0 && shippingMethodID > 0)
            {
                int orderID = OrderID;
                ASPMassFrontend.Orders.UpdateOrderOrderState(orderID,
                    ASPMassFrontend.Orders.GetOrderStatateID(ASPMassFrontend.Orders.OrderState.WaitingForPayment));
                Session.Remove("OrderID");
                Response.Redirect("~/Users/ViewOrder.aspx?OrderID=" + orderID.ToString(), true);
            }
        }

        /// <summary>
        /// Works out and stores the totals as the admin's order wizard does. The final price is the
        /// taxed product subtotal plus the shipping total plus the order-wide taxes.
        /// </summary>
        private void CalculateTotals()
        {
            baseTotal = taxesTotal = subTotal = weightTotal = 0;
            orderDetails = ASPMassFrontend.Orders.GetOrderDetails(OrderID);
            int.TryParse(orderDetails["ShippingID"].ToString(), out shippingMethodID);
            taxesTable = Taxes.GetAllAvailableTaxes();
            orderProducts = ((DataView)ProductsOrdersDS.Select(DataSourceSelectArguments.Empty)).Table;
            CalculateProductsTaxes();
            SetShippingMethods();
            SetShippingMethodsInformations();
            overalTax = GetOveralTaxes();
            finalPrice = subTotal + shippingTotal + overalTax;
            ASPMassFrontend.Orders.UpdateOrderFinalValues(OrderID, shippingMethodID, baseTotal, 0, taxesTotal, subTotal, weightTotal,
                shippingCharges, shippingDiscounts, shippingTax, shippingTotal, overalTax, finalPrice);

            Subtotallbl.Text = string.Format("{0:C}", subTotal);
            ShippingTotallbl.Text = string.Format("{0:C}", shippingTotal);
            OveralTaxeslbl.Text = string.Format("{0:C}", overalTax);
            FinalPricelbl.Text = string.Format("{0:C}", finalPrice);
        }

        /// <summary>
        /// Adds each line's weight, price and taxes to the totals, and stores the line's taxed unit
        /// price, its line total and its unit tax.
        /// </summary>
        private void CalculateProductsTaxes()
        {
            foreach (DataRow drRow in orderProducts.Rows)
            {
                int productID = int.Parse(drRow["ProductID"].ToString());
                int quantity = int.Parse(drRow["Quantity"].ToString());
                decimal productPrice = decimal.Parse(drRow["UnitPrice"].ToString());
                decimal tax = 0;
                weightTotal += decimal.Parse(drRow["ProductBaseWeight"].ToString()) * quantity;
                baseTotal += productPrice * quantity;
                foreach (DataRow drType in Taxes.GetProductSelectedTaxes(productID).Rows)
                {
                    string formula = GetTaxFormula(drType["TaxID"].ToString());
                    if (formula != null)
                        tax += Taxes.GetProductTaxAddition(productPrice, formula);
                }
                productPrice += tax;
                subTotal += productPrice * quantity;
                taxesTotal += tax * quantity;
                ASPMassFrontend.Orders.UpdateStackIDValues(OrderID, int.Parse(drRow["StackID"].ToString()), productID,
                    productPrice, productPrice * quantity, tax);
            }
        }

        /// <summary>
        /// The order's billing address when billing is true, else its shipping address; null when
        /// it has none.
        /// </summary>
        private DataRow GetAddress(bool billing)
        {
            DataTable address = billing ? ASPMassFrontend.Orders.GetOrderBillingAddress(OrderID) : ASPMassFrontend.Orders.GetOrderShippingAddress(OrderID);
            return address.Rows.Count > 0 ? address.Rows[0] : null;
        }

        /// <summary>
        /// The formula of an available tax for the billing address when the tax depends on it,
        /// else for the shipping address: the city's formula, or the state's when there is no city.
        /// Null when there is no such formula.
        /// </summary>
        private string GetTaxFormula(string taxID)
        {
            DataRow[] taxRows = taxesTable.Select("TaxID=" + taxID);
            DataRow address = taxRows.Length > 0 ? GetAddress(taxRows[0]["DependsOn"].ToString() == "True") : null;
            DataTable sourceFormula = null;
            int cityID = 0, stateID = 0;
            if (address != null && int.TryParse(address["CityID"].ToString(), out cityID))
                sourceFormula = Taxes.GetTaxFormulasForCityID(int.Parse(taxID), cityID);
            else if (address != null && int.TryParse(address["StateID"].ToString(), out stateID))
                sourceFormula = Taxes.GetTaxFormulasForStateID(int.Parse(taxID), stateID);
            if (sourceFormula == null || sourceFormula.Rows.Count == 0)
                return null;
            return sourceFormula.Rows[0]["DestinationFormula"].ToString();
        }

        /// <summary>
        /// Offers the shipping methods shared by all the order's products whose destination holds
        /// the order's address (the billing one when shipping is the same). The placeholder item
        /// is shown only while no method is saved.
        /// </summary>
        private void SetShippingMethods()
        {
            DataRow address = GetAddress(orderDetails["SameAsBilling"].ToString() == "True");
            DataTable locationDestinations = null;
            int cityID = 0, stateID = 0;
            if (address != null && int.TryParse(address["CityID"].ToString(), out cityID))
                locationDestinations = Destinations.GetCityIDDestinations(cityID);
            else if (address != null && int.TryParse(address["StateID"].ToString(), out stateID))
                locationDestinations = Destinations.GetStateIDDestinations(stateID);

            ShippingMethodsdd.Items.Clear();
            if (shippingMethodID == 0)
                ShippingMethodsdd.Items.Add(new ListItem("Please select one", "0"));
            // Product IDs are passed once each, with their count.
            List<string> productsIDs = new List<string>();
            foreach (DataRow drProducts in orderProducts.Rows)
            {
                if (productsIDs.IndexOf(drProducts["ProductID"].ToString()) < 0)
                    productsIDs.Add(drProducts["ProductID"].ToString());
            }
            if (locationDestinations == null || productsIDs.Count == 0)
                return;
            DataTable possibleShippingOptions = ASPMassFrontend.Products.GetProductsCommonShippingMethods(String.Join(",", productsIDs.ToArray()), productsIDs.Count.ToString());
            foreach (DataRow drRow in possibleShippingOptions.Rows)
            {
                if (locationDestinations.Select("DestinationID = " + drRow["DestinationID"].ToString()).Length > 0)
                {
                    ListItem itemToAdd = new ListItem(drRow["ShippingName"].ToString(), drRow["ShippingID"].ToString());
                    itemToAdd.Selected = drRow["ShippingID"].ToString() == shippingMethodID.ToString();
                    ShippingMethodsdd.Items.Add(itemToAdd);
                }
            }
        }

        /// <summary>
        /// Nothing until a shipping method is chosen. The price follows the weight and the discount
        /// the subtotal; the discount is capped at the charge, and the tax is on what remains.
        /// </summary>
        private void SetShippingMethodsInformations()
        {
            if (shippingMethodID > 0)
            {
                shippingCharges = GarlaRix.AdminShipping.GetShippingPrice(shippingMethodID, weightTotal);
                shippingDiscounts = Math.Min(GarlaRix.AdminShipping.GetShippingDiscount(shippingMethodID, subTotal), shippingCharges);
                shippingTax = 0;
                foreach (DataRow drType in GarlaRix.AdminShipping.GetShippingTaxes(shippingMethodID).Rows)
                {
                    string formula = GetTaxFormula(drType["TaxID"].ToString());
                    if (formula != null)
                        shippingTax += Taxes.GetShippingTaxAddition(shippingCharges - shippingDiscounts, subTotal, formula);
                }
                shippingTotal = shippingCharges - shippingDiscounts + shippingTax;
            }
        }

        /// <summary>
        /// Adds up the order-wide taxes that have a formula for the order's address.
        /// </summary>
        private decimal GetOveralTaxes()
        {
            decimal totalTaxes = 0;
            foreach (DataRow drRow in Taxes.GetOveralTaxes().Rows)
            {
                string formula = GetTaxFormula(drRow["TaxID"].ToString());
                if (formula != null)
                    totalTaxes += Taxes.GetOveralTaxAddition(shippingTotal, subTotal, formula);
            }
            return totalTaxes;
        }
        #endregion
    }
}
