/*
 * Drives the third step of creating an order in the admin area. For the order named in the query
 * string it prices each product line with its taxes, lists the shipping methods that AdminProducts
 * returns for the order's products and that reach the order's address, adds shipping and
 * order-wide taxes, applies the order's selected discount, and shows the totals. Page_Load runs
 * GetOrderDetails on every request, so the event handlers see the order row, product table and
 * totals it filled. The pricing steps share the decimal total fields and depend on each other in a
 * fixed order: product taxes give subTotal and weightTotal, shipping uses those, order-wide taxes
 * use subTotal and shippingTotal, and the discount works on their sum. An order whose stored
 * FinalPrice is above 0 is shown from its stored totals; otherwise the totals are recalculated and
 * passed back through AdminOrders.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using GarlaRix;
using System.Text;
using CyvoRio.Admin.Controls.Orders;

namespace CyvoRio.Admin.Orders
{
    /// <summary>
    /// Each request gets a new page instance, so the total fields start at 0 and are rebuilt by
    /// GetOrderDetails before any event handler runs.
    /// </summary>
    public class CreateOrderStep3 : System.Web.UI.Page
    {
        /// <summary>
        /// Order number parsed from the OrderID query string in Page_Load; every AdminOrders call
        /// on this page is keyed by it.
        /// </summary>
        protected int orderID;
        /// <summary>
        /// Row returned by AdminOrders.GetOrderDetails; it is reloaded after totals are passed on,
        /// so the discount columns read at the end of GetOrderDetails reflect the latest calls.
        /// </summary>
        private DataRow orderDetails;
        /// <summary>
        /// Only taxesTable gets the empty-table initializer; orderProducts stays null until
        /// GetOrderDetails selects it. GetShippingTax and GetOveralTaxes reload taxesTable when it
        /// has no rows.
        /// </summary>
        private DataTable orderProducts, taxesTable = new DataTable();
        /// <summary>
        /// First row of AdminDiscounts.GetDiscount, set in CalculateDiscount just before the
        /// per-type discount methods read its DiscountTypeID, DiscountedTypeID and DiscountedValue
        /// columns.
        /// </summary>
        private DataRow discountDetails;
        /// <summary>
        /// 0 means no user or no discount; TryParse leaves 0 when the order column is empty or not
        /// a number. selectedDiscount also decides which item AvailableUserDiscountsDD_DataBound
        /// selects.
        /// </summary>
        protected int userID = 0, selectedDiscount = 0;
        /// <summary>
        /// 0 means no shipping method chosen; it adds the placeholder item in SetShippingMethods
        /// and blocks both the next step and discount changes.
        /// </summary>
        private int shippingMethodID = 0;
        //Final Prices
        private decimal baseTotal = 0, discountTotal = 0, taxesTotal = 0, subTotal = 0, 
            weightTotal = 0, shippingCharges = 0, shippingDiscounts = 0,
            shippingTax = 0, shippingTotal = 0, overalTax = 0, finalPrice = 0, overalDiscount = 0;

        /// <summary>
        /// Fields matched by ID to the server controls declared in the page markup.
        /// </summary>
        protected ScriptManager ScriptManager1;
        protected Label OrderIDlbl;
        protected Button Button1;
        protected UpdatePanel ProductsOrderPanel;
        protected GridView ProductsOrderGV;
        protected SqlDataSource ProductsOrdersDS;
        protected LinkButton NextSteplkb;
        protected Label BaseTotallbl;
        protected Label DiscountTotallbl;
        protected Label TaxesTotallbl;
        protected Label Subtotallbl;
        protected Label Wightlbl;
        protected Label DiscountInfolbl;
        protected Label DiscountAffectedlbl;
        protected DropDownList AvailableUserDiscountsDD;
        protected SqlDataSource AvailableUserDiscountsDS;
        protected Button UpdateUsersDiscountsbtn;
        protected TextBox NewDiscounttb;
        protected Button AddNewDiscountbtn;
        protected DropDownList ShippingMethodsdd;
        protected Label ShippingCostlbl;
        protected Label ShippingDiscountlbl;
        protected Label ShippingTaxlbl;
        protected Label ShippingTotallbl;
        protected PlaceHolder OveralTaxesPanel;
        protected Label OveralTaxeslbl;
        protected Label OveralDiscountlbl;
        protected Label FinalPricelbl;

        /// <summary>
        /// Typed access to the page's master so CheckLogedIn, SetSectionName and AddError can be
        /// called; the cast throws if the page runs under a master page of another type.
        /// </summary>
        public Master Master
        {
            get
            {
                return (Master)base.Master;
            }
        }

        /// <summary>
        /// Runs on every request, postbacks included, before control event handlers, so those
        /// handlers rely on the fields set here.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Master.CheckLogedIn();
            Master.SetSectionName("Create Order");
           
            // Response.Redirect with one argument ends the response, so a missing OrderID never
            // reaches the lines below.
            if (string.IsNullOrEmpty(Request.QueryString["OrderID"]))
            {
                Response.Redirect("CreateOrderStep1.aspx?OrderID=New");
            }
            else
            {
                // A non-numeric OrderID stops the request after a plain-text message, because
                // Response.End ends execution here.
                if (!int.TryParse(Request.QueryString["OrderID"], out orderID))
                {
                    Response.Write("Unable to parse orderid");
                    Response.End();
                }
            }
            OrderIDlbl.Text = orderID.ToString();
            GetOrderDetails();
        }

        /// <summary>
        /// Fills the order fields, then either takes the stored totals (FinalPrice above 0) or
        /// recalculates them, and finally writes every total label, binds the product grid and
        /// fills the discount labels from the order row.
        /// </summary>
        private void GetOrderDetails()
        {
            orderDetails = AdminOrders.GetOrderDetails(orderID);
            taxesTable = AdminTaxes.GetAllAvailableTaxes();
            // Missing or non-numeric IDs parse to 0, the page's value for none.
            int.TryParse(orderDetails["ShippingID"].ToString(), out shippingMethodID);
            int.TryParse(orderDetails["UserID"].ToString(), out userID);
            int.TryParse(orderDetails["DiscountID"].ToString(), out selectedDiscount);
            // The cast to DataView requires the data source to return a DataView; its Table is the
            // one CalculateProductsTaxes annotates with ProductTax, PriceWithTaxes and FinalPrice
            // before the grid binds to it.
            orderProducts = ((DataView)ProductsOrdersDS.Select(DataSourceSelectArguments.Empty)).Table;
            //Order alredy done
            if (decimal.TryParse(orderDetails["FinalPrice"].ToString(), out finalPrice) && finalPrice > 0)
            {
                // On a postback of an order whose totals are already stored, neither the shipping
                // list nor the product rows are rebuilt. CalculateTaxes adds to the totals, so it
                // runs before the stored totals are read.
                if(!IsPostBack)
                {
                    SetShippingMethods();
                    CalculateTaxes();
                }
                // These overwrite whatever CalculateTaxes added, so the labels show the stored
                // totals rather than freshly summed ones.
                decimal.TryParse(orderDetails["BaseTotal"].ToString(), out baseTotal);
                decimal.TryParse(orderDetails["DiscountTotal"].ToString(), out discountTotal);
                decimal.TryParse(orderDetails["TaxesTotal"].ToString(), out taxesTotal);
                decimal.TryParse(orderDetails["SubTotal"].ToString(), out subTotal);
                decimal.TryParse(orderDetails["Weight"].ToString(), out weightTotal);
                decimal.TryParse(orderDetails["ShippingPrice"].ToString(), out shippingCharges);
                decimal.TryParse(orderDetails["ShippingDiscount"].ToString(), out shippingDiscounts);
                decimal.TryParse(orderDetails["ShippingTax"].ToString(), out shippingTax);
                decimal.TryParse(orderDetails["ShippingTotal"].ToString(), out shippingTotal);
              
                decimal.TryParse(orderDetails["OveralTaxes"].ToString(), out overalTax);
            }
            else
            {
                // Order matters: CalculateTaxes fills subTotal and weightTotal, which the shipping
                // price and shipping discount are based on, and GetOveralTaxes then uses subTotal
                // and shippingTotal. Example: subTotal 100, shippingTotal 10 and overall tax 5
                // give finalPrice 115.
                CalculateTaxes();
                SetShippingMethods();
                SetShippingMethodsInformations();
                overalTax = GetOveralTaxes();

                finalPrice = subTotal + shippingTotal + overalTax;

                // With a discount on the order, CalculateDiscount resets and recomputes every
                // total and subtracts the discount from finalPrice, so the values passed on the
                // next line already include it; without one, nothing changes.
                CalculateDiscount();
                AdminOrders.UpdateOrderFinalValues(orderID, shippingMethodID, baseTotal, discountTotal, taxesTotal,
                    subTotal, weightTotal, shippingCharges, shippingDiscounts,
                    shippingTax, shippingTotal, overalTax, finalPrice);

                // Reloaded so the OveralDiscount, DiscountInfo and DiscountDetails columns read
                // below reflect the calls just made.
                orderDetails = AdminOrders.GetOrderDetails(orderID);
            }
           
            // {0:C} formats with the current culture's currency; the weight is shown as a plain
            // number.
            BaseTotallbl.Text = string.Format("{0:C}", baseTotal);
            DiscountTotallbl.Text = string.Format("{0:C}", discountTotal);
            TaxesTotallbl.Text = string.Format("{0:C}", taxesTotal);
            Subtotallbl.Text = string.Format("{0:C}", subTotal);
            Wightlbl.Text = weightTotal.ToString();

            ShippingCostlbl.Text = string.Format("{0:C}", shippingCharges);
            ShippingDiscountlbl.Text = string.Format("{0:C}", shippingDiscounts);
            ShippingTaxlbl.Text = string.Format("{0:C}", shippingTax);
            ShippingTotallbl.Text = string.Format("{0:C}", shippingTotal);

            OveralTaxeslbl.Text = string.Format("{0:C}", overalTax);
            FinalPricelbl.Text = string.Format("{0:C}", finalPrice);

            // On a postback of an order with stored totals, the rows carry only what the data
            // source returned, since CalculateTaxes did not run.
            ProductsOrderGV.DataSource = orderProducts;
            ProductsOrderGV.DataBind();
            // Sets the user filter for the discount list; it takes effect when that data source
            // next selects.
            AvailableUserDiscountsDS.SelectParameters["UserID"].DefaultValue = userID.ToString();
            // The discount labels come from the order row, not from the fields. A zero or
            // unparsable OveralDiscount clears them and shows 0.
            if (decimal.TryParse(orderDetails["OveralDiscount"].ToString(), out overalDiscount) && overalDiscount > 0)
            {
                DiscountInfolbl.Text = orderDetails["DiscountInfo"].ToString();
                DiscountAffectedlbl.Text = orderDetails["DiscountDetails"].ToString();
                OveralDiscountlbl.Text = string.Format("{0:C}", overalDiscount);
            }
            else
            {
                DiscountInfolbl.Text = "";
                DiscountAffectedlbl.Text = "";
                OveralDiscountlbl.Text = "0";
            }
            
        }
        /// <summary>
        /// Applies the order's selected discount. It recomputes every total from zero, passes the
        /// undiscounted totals to UpdateOrderFinalValues, picks a discount method by
        /// DiscountTypeID, then subtracts overalDiscount from finalPrice, refreshes the labels and
        /// passes the discount, the new final price and the description texts to
        /// UpdateOrderIDDiscountValues. Nothing happens when no discount is selected or GetDiscount
        /// returns no rows.
        /// </summary>
        private void CalculateDiscount()
        {
            if (selectedDiscount > 0)
            {
                DataTable appliedDiscounts = AdminDiscounts.GetDiscount(selectedDiscount);
                if (appliedDiscounts.Rows.Count > 0)
                {
                    //Reset values
                    baseTotal = 0; discountTotal = 0; taxesTotal = 0; subTotal = 0;
                    // The pricing methods add onto these fields with +=, so without this reset a
                    // second pass in the same request would double every total.
                    weightTotal = 0;
                    shippingCharges = 0; shippingDiscounts = 0;
                    shippingTax = 0; shippingTotal = 0; overalTax = 0;
                    finalPrice = 0; overalDiscount = 0;
                    DiscountInfolbl.Text = ""; DiscountAffectedlbl.Text = ""; OveralDiscountlbl.Text = "";
                    // Re-reads the order so the discount ID and addresses match what the caller
                    // just passed to AdminOrders, such as UpdateOrderIDDiscountID in
                    // UpdateUsersDiscountsbtn_Click.
                    orderDetails = AdminOrders.GetOrderDetails(orderID);
                    int.TryParse(orderDetails["DiscountID"].ToString(), out selectedDiscount);
                    
                    // Same sequence as in GetOrderDetails: product taxes, then the shipping list,
                    // then shipping values, then overall taxes.
                    CalculateTaxes();
                    SetShippingMethods();
                    SetShippingMethodsInformations();
                    overalTax = GetOveralTaxes();

                    finalPrice = subTotal + shippingTotal + overalTax;
                    // This call carries the price before the discount; the discounted finalPrice
                    // goes to UpdateOrderIDDiscountValues at the end.
                    AdminOrders.UpdateOrderFinalValues(orderID, shippingMethodID, baseTotal, discountTotal, taxesTotal,
                    subTotal, weightTotal, shippingCharges, shippingDiscounts,
                    shippingTax, shippingTotal, overalTax, finalPrice);
                    
                    
                    discountDetails = appliedDiscounts.Rows[0];
                    // int.Parse throws if DiscountTypeID is not an integer. Types 1 and 5 share
                    // the category method, and types 2 and 6 share the product method; those
                    // methods tell the pair apart by testing for 1 or 2. Every other listed type
                    // ends in CalculateUserDiscounts, and an unlisted type leaves overalDiscount
                    // at 0.
                    switch(int.Parse(discountDetails["DiscountTypeID"].ToString()))
                    {
                        //Includes category
                        case 1:
                            CalculateCategoryDiscounts();
                            break;
                        case 2:
                            CalculateProductDiscounts();
                            break;
                        case 3:
                            CalculateUserDiscounts();
                            break;
                        case 4:
                            CalculateGlobalDiscounts();
                            break;
                            //Excludes Category
                        case 5:
                            CalculateCategoryDiscounts();
                            break;
                        case 6:
                            CalculateProductDiscounts();
                            break;
                        case 7:
                            CalculateUserDiscounts();
                            break;
                        case 8:
                            CalculateGlobalDiscounts();
                            break;
                            //Others
                        case 9:
                            CalculateVoucherDiscount();
                            break;
                        case 10:
                            CalculateVoucherDiscount();
                            break;
                        case 11:
                            CalculateGiftCertificate();
                            break;

                    }
                    // Example: a finalPrice of 115 with a computed overalDiscount of 15 gives 100.
                    finalPrice -= overalDiscount;
                    //PrintResult
                    BaseTotallbl.Text = string.Format("{0:C}", baseTotal);
                    DiscountTotallbl.Text = string.Format("{0:C}", discountTotal);
                    TaxesTotallbl.Text = string.Format("{0:C}", taxesTotal);
                    Subtotallbl.Text = string.Format("{0:C}", subTotal);
                    Wightlbl.Text = weightTotal.ToString();

                    ShippingCostlbl.Text = string.Format("{0:C}", shippingCharges);
                    ShippingDiscountlbl.Text = string.Format("{0:C}", shippingDiscounts);
                    ShippingTaxlbl.Text = string.Format("{0:C}", shippingTax);
                    ShippingTotallbl.Text = string.Format("{0:C}", shippingTotal);

                    OveralTaxeslbl.Text = string.Format("{0:C}", overalTax);
                    FinalPricelbl.Text = string.Format("{0:C}", finalPrice);

                    OveralDiscountlbl.Text = string.Format("{0:C}", overalDiscount);

                    // The label texts set by the discount method are passed along as the
                    // description, so they must be filled before this call.
                    AdminOrders.UpdateOrderIDDiscountValues(orderID, overalDiscount, finalPrice, DiscountInfolbl.Text, DiscountAffectedlbl.Text);
                }
            }
        }
        /// <summary>
        /// Computes overalDiscount for a category discount from the rows AdminOrders returns for
        /// this order and discount, using each row's PriceWithTaxes. Rows whose own DiscountedValue
        /// is not 0 are skipped. Type 1 discounts one unit of the first qualifying row and returns;
        /// type 5 discounts every unit of every qualifying row.
        /// </summary>
        private void CalculateCategoryDiscounts()
        {
            DataTable orderDiscountSourceProduct = AdminOrders.GetOrderCategoryDiscountAffectedProducts(orderID, selectedDiscount);
            decimal  resultDiscount = 0;
            decimal discountedValue = 0;
            // Starts at 1, but TryParse sets it to 0 when a row's Quantity does not parse, and
            // that row then adds nothing.
            int quantity = 1;
            string type="";
            int productID = 0;
            StringBuilder stringTotal = new StringBuilder();
            // Compared as text, so a DiscountTypeID of 5 takes the else branch.
            if (discountDetails["DiscountTypeID"].ToString() == "1")
            {
                foreach (DataRow drRow in orderDiscountSourceProduct.Rows)
                {
                    decimal.TryParse(drRow["DiscountedValue"].ToString(), out discountedValue);
                    int.TryParse(drRow["ProductID"].ToString(), out productID);
                    if (discountedValue == 0)
                    {
                        // decimal.Parse throws on an empty or non-numeric DiscountedValue or
                        // PriceWithTaxes; type receives the text that the labels print after the
                        // value.
                        resultDiscount = AdminDiscounts.GetDiscountedValueAndType(discountDetails["DiscountedTypeID"].ToString(),
                            decimal.Parse(discountDetails["DiscountedValue"].ToString()), decimal.Parse(drRow["PriceWithTaxes"].ToString()), out type);

                        // Assigned, not added: only one unit of one product is discounted.
                        overalDiscount = resultDiscount;
                        DiscountAffectedlbl.Text = "Discounted once " +
                            AdminProducts.GetProductName(productID) +
                        " with " + string.Format("{0:C}", resultDiscount);
                        DiscountInfolbl.Text = "Discounted with:" + 
                            discountDetails["DiscountedValue"].ToString() + " " + type;
                        return;
                    }
                }
            }
            else
            {
                foreach (DataRow drRow in orderDiscountSourceProduct.Rows)
                {
                    decimal.TryParse(drRow["DiscountedValue"].ToString(), out discountedValue);
                    int.TryParse(drRow["ProductID"].ToString(), out productID);
                    int.TryParse(drRow["Quantity"].ToString(), out quantity);
                    if (discountedValue == 0)
                    {
                        resultDiscount = AdminDiscounts.GetDiscountedValueAndType(discountDetails["DiscountedTypeID"].ToString(),
                            decimal.Parse(discountDetails["DiscountedValue"].ToString()), decimal.Parse(drRow["PriceWithTaxes"].ToString()), out type);

                        // Example: a unit discount of 2.50 on a row with quantity 3 adds 7.50, and
                        // the text reads the product name, 3 times with the formatted 2.50, then *
                        // 3.
                        overalDiscount += resultDiscount * quantity;
                        if (quantity > 1)
                            stringTotal.Append(AdminProducts.GetProductName(productID) +
                            " " + quantity.ToString() + " times with " + string.Format("{0:C}", resultDiscount) + " * " + quantity.ToString() + "<br />");
                        else
                            stringTotal.Append(AdminProducts.GetProductName(productID) +
                            " once with " + string.Format("{0:C}", resultDiscount) + " * " + quantity.ToString() + "<br />");
                        
                    }
                }
                // Entries are joined with <br /> tags; with no qualifying rows the list is empty
                // and type stays empty.
                DiscountAffectedlbl.Text = "Afected :<br />" + stringTotal.ToString();
                DiscountInfolbl.Text = "Discounted with:" +
                            discountDetails["DiscountedValue"].ToString() + " " + type +" each matching product";
            }
        }
        /// <summary>
        /// Same shape as CalculateCategoryDiscounts, but the affected rows come from
        /// GetOrderProductDiscountAffectedProducts. Type 2 takes the single-unit branch and type 6
        /// the per-unit branch.
        /// </summary>
        private void CalculateProductDiscounts()
        {
            DataTable orderDiscountSourceProduct = AdminOrders.GetOrderProductDiscountAffectedProducts(orderID, selectedDiscount);
            decimal resultDiscount = 0;
            decimal discountedValue = 0;
            int quantity = 1;
            string type = "";
            int productID = 0;
            StringBuilder stringTotal = new StringBuilder();
            if (discountDetails["DiscountTypeID"].ToString() == "2")
            {
                foreach (DataRow drRow in orderDiscountSourceProduct.Rows)
                {
                    decimal.TryParse(drRow["DiscountedValue"].ToString(), out discountedValue);
                    int.TryParse(drRow["ProductID"].ToString(), out productID);
                    if (discountedValue == 0)
                    {
                        resultDiscount = AdminDiscounts.GetDiscountedValueAndType(discountDetails["DiscountedTypeID"].ToString(),
                            decimal.Parse(discountDetails["DiscountedValue"].ToString()), decimal.Parse(drRow["PriceWithTaxes"].ToString()), out type);
                        overalDiscount = resultDiscount;
                        DiscountAffectedlbl.Text = "Discounted once " +
                            AdminProducts.GetProductName(productID) +
                        " with " + string.Format("{0:C}", resultDiscount);
                        DiscountInfolbl.Text = "Discounted with:" +
                            discountDetails["DiscountedValue"].ToString() + " " + type;
                        return;
                    }
                }
            }
            else
            {
                foreach (DataRow drRow in orderDiscountSourceProduct.Rows)
                {
                    decimal.TryParse(drRow["DiscountedValue"].ToString(), out discountedValue);
                    int.TryParse(drRow["ProductID"].ToString(), out productID);
                    int.TryParse(drRow["Quantity"].ToString(), out quantity);
                    if (discountedValue == 0)
                    {
                        resultDiscount = AdminDiscounts.GetDiscountedValueAndType(discountDetails["DiscountedTypeID"].ToString(),
                            decimal.Parse(discountDetails["DiscountedValue"].ToString()), decimal.Parse(drRow["PriceWithTaxes"].ToString()), out type);

                        // Adds the per-unit discount times the row quantity; overalDiscount starts
                        // at 0 from the reset in CalculateDiscount.
                        overalDiscount += resultDiscount * quantity;
                        if (quantity > 1)
                            stringTotal.Append(AdminProducts.GetProductName(productID) +
                            " " + quantity.ToString() + " times  with " + string.Format("{0:C}", resultDiscount) + " * " + quantity.ToString() + "<br />");
                        else
                            stringTotal.Append(AdminProducts.GetProductName(productID) +
                            " once with " + string.Format("{0:C}", resultDiscount) + " * " + quantity.ToString() + "<br />");

                    }
                }
                DiscountAffectedlbl.Text = "Afected :<br />" + stringTotal.ToString();
                DiscountInfolbl.Text = "Discounted with:" +
                            discountDetails["DiscountedValue"].ToString() + " " + type + " each matching product";
            }
        }
        /// <summary>
        /// Discounts the whole order. The amount is based on finalPrice, which CalculateDiscount
        /// set to subTotal + shippingTotal + overalTax before the switch. overalDiscount is
        /// assigned, so it replaces rather than adds. Types 3, 4, 7, 8, 9, 10 and 11 all reach this
        /// method, directly or through the wrappers below.
        /// </summary>
        private void CalculateUserDiscounts()
        {
            string type = "";
            decimal resultDiscount = 0;
            resultDiscount = AdminDiscounts.GetDiscountedValueAndType(discountDetails["DiscountedTypeID"].ToString(),
            decimal.Parse(discountDetails["DiscountedValue"].ToString()), finalPrice, out type);

            DiscountAffectedlbl.Text = "Total Price " +
                string.Format("{0:C}", finalPrice)+ " reduction with: " + discountDetails["DiscountedValue"].ToString() + type;
               
            DiscountInfolbl.Text = "Discounted with:" + string.Format("{0:C}", resultDiscount);
            overalDiscount = resultDiscount;
        }
        /// <summary>
        /// Global, voucher and gift-certificate discounts reuse the whole-order calculation
        /// unchanged.
        /// </summary>
        private void CalculateGlobalDiscounts()
        {
            CalculateUserDiscounts();
        }
        private void CalculateVoucherDiscount()
        {
            CalculateUserDiscounts();
        }
        private void CalculateGiftCertificate()
        {
            CalculateUserDiscounts();
        }
        
        /// <summary>
        /// Single entry point for line pricing; callers rely on it to fill subTotal, weightTotal,
        /// baseTotal, discountTotal and taxesTotal before shipping is priced.
        /// </summary>
        private void CalculateTaxes()
        {
            CalculateProductsTaxes();
        }
        /// <summary>
        /// For each product row, adds weight, line discount and undiscounted price times quantity
        /// to the totals. It taxes the discounted unit price with each of the product's taxes found
        /// in taxesTable and writes ProductTax, PriceWithTaxes and FinalPrice back into the row for
        /// the grid. It then adds the line to subTotal and taxesTotal and passes the new values to
        /// UpdateStackIDValues.
        /// </summary>
        private void CalculateProductsTaxes()
        {
            int productID, stackID, quantity;
            DataTable  currentProductTaxes;
            decimal productWeight = 0;
            decimal productPrice = 0 , discountValue = 0 , tax = 0;
            
            Decimal totalPriceValue = 0;
            foreach (DataRow drRow in orderProducts.Rows)
            {
                // int.Parse and decimal.Parse throw on an empty or non-numeric column, so every
                // row needs ProductID, StackID, Quantity, ProductBaseWeight, DiscountedValue and
                // UnitPrice.
                productID = int.Parse(drRow["ProductID"].ToString());
                stackID = int.Parse(drRow["StackID"].ToString());
                quantity = int.Parse(drRow["Quantity"].ToString());
                productWeight = decimal.Parse(drRow["ProductBaseWeight"].ToString());
                weightTotal += productWeight * quantity;
                discountValue = decimal.Parse(drRow["DiscountedValue"].ToString());
                discountTotal += discountValue * quantity;
                productPrice = decimal.Parse(drRow["UnitPrice"].ToString());
                baseTotal += productPrice * quantity;
               
                // Taxes are worked out per unit on the discounted price. Example: UnitPrice 20,
                // DiscountedValue 2, Quantity 3 and taxes of 1.80 per unit give baseTotal +60,
                // discountTotal +6, PriceWithTaxes 19.80, a line FinalPrice of 59.40, subTotal
                // +59.40 and taxesTotal +5.40.
                productPrice -= discountValue;
                currentProductTaxes = AdminProducts.GetProductSelectedTaxes(productID);
                tax = 0;
                foreach (DataRow drType in currentProductTaxes.Rows)
                {
                    // Taxes linked to the product but absent from taxesTable are ignored.
                    if (taxesTable.Select("TaxID=" + drType["TaxID"].ToString()).Length > 0)
                    {
                        DataRow taxRow = taxesTable.Select("TaxID=" + drType["TaxID"].ToString())[0];
                        tax += GetTaxAddition(productPrice, taxRow);
                    }
                }
                // Stored as strings in the row, which the grid binds to.
                drRow["ProductTax"] = tax.ToString();

                productPrice += tax;
                drRow["PriceWithTaxes"] = productPrice.ToString();
                totalPriceValue = productPrice * quantity;
                drRow["FinalPrice"] = totalPriceValue.ToString();
                subTotal += totalPriceValue;
                taxesTotal += tax * quantity;
                AdminOrders.UpdateStackIDValues(orderID, stackID, productID, productPrice, totalPriceValue, tax);
            }
            
        }
        /// <summary>
        /// Returns one tax amount for a unit price. It picks the billing address when the tax row's
        /// DependsOn is True and the shipping address otherwise, finds the formula by the address's
        /// city or, failing that, its state, and evaluates it with
        /// AdminTaxes.GetProductTaxAddition. Without a formula row the tax is 0.
        /// </summary>
        private decimal GetTaxAddition(decimal productPrice, DataRow taxRow)
        {
            DataTable sourceFormula = null, billingAddress = null;
            DataRow destinationDetails = null;
            string formula;
            int taxID = int.Parse(taxRow["TaxID"].ToString());
            decimal price = 0;
            int cityID = 0, stateID = 0;
            // DependsOn is compared with the text form of a boolean, True or False.
            if (taxRow["DependsOn"].ToString() == "True")
            {
                billingAddress = AdminOrders.GetOrderBillingAddress(orderID);
            }
            else
            {
                billingAddress = AdminOrders.GetOrderShippingAddress(orderID);
            }
            if (billingAddress.Rows.Count > 0)
            {
                destinationDetails = billingAddress.Rows[0];
            }
            else {
                // Response.End stops the request here, so the null destinationDetails below is
                // never read on this path.
                Response.Write("Unable to get shipping/billing address");
                Response.End();
            }
            // CityID wins when it parses; StateID is used only when the city is empty or not a
            // number.
            if (int.TryParse(destinationDetails["CityID"].ToString(), out cityID))
            {
                sourceFormula = AdminTaxes.GetTaxFormulasForCityID(taxID, cityID);
            }
            else if (int.TryParse(destinationDetails["StateID"].ToString(), out stateID))
            {

                sourceFormula = AdminTaxes.GetTaxFormulasForStateID(taxID, stateID);
            }
            else {
                Response.Write("Unable to get destinationID");
                Response.End();
            }
                if (sourceFormula.Rows.Count > 0)
                {
                    formula = sourceFormula.Rows[0]["DestinationFormula"].ToString();
                    price = AdminTaxes.GetProductTaxAddition(productPrice, formula);
                }
                else
                    return 0;
            return price;
        }
        //Shipping
        private void SetShippingMethods()
        {
            // Rebuilds the shipping dropdown. Destinations come from the billing address when
            // SameAsBilling is True and from the shipping address otherwise, matched by city or
            // else by state. Shipping options for the order's products are kept when their
            // destination is among them. The current shippingMethodID is preselected; with none
            // chosen, a Please select one item of value 0 comes first.
            int cityID = 0, stateID = 0;
            DataTable locationDestinations = null;
            DataTable addressSource;
            DataRow destinationDetails = null;
            if (orderDetails["SameAsBilling"].ToString() == "True")
            {
                addressSource = AdminOrders.GetOrderBillingAddress(orderID);
            }
            else
            {
                addressSource = AdminOrders.GetOrderShippingAddress(orderID);
            }
            if (addressSource.Rows.Count > 0)
                destinationDetails = addressSource.Rows[0];
            else
            {
                Response.Write("Unable to get shipping/billing address");
                Response.End();
            }
            if (int.TryParse(destinationDetails["CityID"].ToString(), out cityID))
            {
                locationDestinations = AdminDestinations.GetCityIDDestinations(cityID);
            }
            else if (int.TryParse(destinationDetails["StateID"].ToString(), out stateID))
            {
                locationDestinations = AdminDestinations.GetStateIDDestinations(stateID);
            }
            else
            {
                Response.Write("Unable to get CityID Or StateID To Compare For Shipping Destinations");
                Response.End();
            }

            // Distinct product IDs. Example: rows for products 5, 5 and 8 send 5,8 and a count of
            // 2.
            List<string> productsIDs = new List<string>();
            foreach (DataRow drProducts in orderProducts.Rows)
            {
                if (productsIDs.IndexOf(drProducts["ProductID"].ToString()) < 0)
                    productsIDs.Add(drProducts["ProductID"].ToString());
            }
            // With no product rows the dropdown is left as it was.
            if (productsIDs.Count > 0)
            {
                ShippingMethodsdd.Items.Clear();
                if(shippingMethodID == 0)
                        ShippingMethodsdd.Items.Add(new ListItem("Please select one", "0"));
                DataTable possibleShippingOptions = AdminProducts.GetProductsCommonShippingMethods(String.Join(",", productsIDs.ToArray()), productsIDs.Count.ToString());
                int orderDestinationID = 0;
                foreach (DataRow drRow in possibleShippingOptions.Rows)
                {
                    int.TryParse(drRow["DestinationID"].ToString(), out orderDestinationID);
                    // Options with no DestinationID, or with one that is not among the address's
                    // destinations, are left out.
                    if (orderDestinationID > 0 && locationDestinations.Select("DestinationID = " + orderDestinationID.ToString()).Length > 0)
                    {
                        ListItem itemToAdd = new ListItem(drRow["ShippingName"].ToString(), drRow["ShippingID"].ToString());
                        if (drRow["ShippingID"].ToString() == shippingMethodID.ToString())
                        {
                            itemToAdd.Selected = true;
                        }
                        ShippingMethodsdd.Items.Add(itemToAdd);
                    }
                }
            }

        }
        /// <summary>
        /// Prices the chosen shipping method: charges from weightTotal, discount from subTotal, and
        /// tax on the net charge. When no method is chosen it does nothing, and the shipping totals
        /// stay at 0.
        /// </summary>
        private void SetShippingMethodsInformations()
        {
            if (shippingMethodID > 0)
            {
                DataRow shLocal = AdminShipping.GetShipping(shippingMethodID).Rows[0];
                shippingCharges = GetShippingCharges(shippingMethodID);
                shippingDiscounts = GetShippingDiscounts(shippingMethodID);
                // Caps the discount so the net charge is never below 0. Example: charges of 12 and
                // a discount of 15 give a discount of 12 and a net of 0, so the tax is worked out
                // on 0.
                if (shippingDiscounts > shippingCharges)
                    shippingDiscounts = shippingCharges;
                shippingTax = GetShippingTax(shippingCharges - shippingDiscounts, shippingMethodID);
                // Example: charges 12, discount 2 and tax 1 give a shippingTotal of 11.
                shippingTotal = (shippingCharges - shippingDiscounts) + shippingTax;

                ShippingCostlbl.Text = string.Format("{0:C}", shippingCharges); 
                ShippingDiscountlbl.Text= string.Format("{0:C}", shippingDiscounts);
                ShippingTaxlbl.Text = string.Format("{0:C}", shippingTax);
                ShippingTotallbl.Text = string.Format("{0:C}", shippingTotal);

                AdminOrders.UpdateOrderShippingValues(orderID,
                shippingMethodID, shippingCharges, shippingDiscounts, shippingTax, shippingTotal);
            }
        }
        /// <summary>
        /// Depends on weightTotal, so CalculateTaxes must run first.
        /// </summary>
        private decimal GetShippingCharges(int shippingID)
        {
            return AdminShipping.GetShippingPrice(shippingID, weightTotal);
        }
        /// <summary>
        /// Depends on subTotal, so CalculateTaxes must run first.
        /// </summary>
        private decimal GetShippingDiscounts(int shippingID)
        {
            return AdminShipping.GetShippingDiscount(shippingID, subTotal);
        }
        /// <summary>
        /// Sums each tax linked to the shipping method that also appears in taxesTable, each
        /// computed on the net shipping price passed in.
        /// </summary>
        private decimal GetShippingTax(decimal shippingPrice, int shippingID)
        {
            if(taxesTable.Rows.Count == 0)
                taxesTable = AdminTaxes.GetAllAvailableTaxes();
            DataTable shippingTypes = AdminShipping.GetShippingTaxes(shippingID);
            decimal tax = 0;
            foreach (DataRow drType in shippingTypes.Rows)
            {
                if (taxesTable.Select("TaxID=" + drType["TaxID"].ToString()).Length > 0)
                {
                    DataRow taxRow = taxesTable.Select("TaxID=" + drType["TaxID"].ToString())[0];
                    tax += GetShippingTaxAddition(shippingPrice, taxRow);
                }
            }
            return tax;
        }
        /// <summary>
        /// Same address and formula lookup as GetTaxAddition, but evaluates the formula with
        /// AdminTaxes.GetShippingTaxAddition, which also receives subTotal.
        /// </summary>
        private decimal GetShippingTaxAddition(decimal shippingPrice, DataRow taxRow)
        {
            DataTable sourceFormula = null, billingAddress = null;
            DataRow destinationDetails = null;
            string formula;
            int taxID = int.Parse(taxRow["TaxID"].ToString());
            decimal price = 0;
            int cityID = 0, stateID = 0;
            if (taxRow["DependsOn"].ToString() == "True")
            {
                billingAddress = AdminOrders.GetOrderBillingAddress(orderID);
            }
            else
            {
                billingAddress = AdminOrders.GetOrderShippingAddress(orderID);
            }
            if (billingAddress.Rows.Count > 0)
            {
                destinationDetails = billingAddress.Rows[0];
            }
            else
            {
                Response.Write("Unable to get shipping/billing address");
                Response.End();
            }
            if (int.TryParse(destinationDetails["CityID"].ToString(), out cityID))
            {
                sourceFormula = AdminTaxes.GetTaxFormulasForCityID(taxID, cityID);
            }
            else if (int.TryParse(destinationDetails["StateID"].ToString(), out stateID))
            {

                sourceFormula = AdminTaxes.GetTaxFormulasForStateID(taxID, stateID);
            }
            else
            {
                Response.Write("Unable to get destinationID");
                Response.End();
            }
            if (sourceFormula.Rows.Count > 0)
            {
                formula = sourceFormula.Rows[0]["DestinationFormula"].ToString();
                price = AdminTaxes.GetShippingTaxAddition(shippingPrice, subTotal, formula);
            }
            else
                return 0;
            return price;
        }
        //End Shipping

        private decimal GetOveralTaxes()
        {
            // Sums the order-wide taxes that also appear in taxesTable, each from
            // GetOveralTaxAddition, and adds a FinalTaxes control to OveralTaxesPanel for each
            // amount above 0.
            decimal totalTaxes = 0;
            if (taxesTable.Rows.Count == 0)
                taxesTable = AdminTaxes.GetAllAvailableTaxes();
            DataTable OverallUserSelectedTaxes = AdminTaxes.GetOveralTaxes();
            Admin.Controls.Orders.FinalTaxes taxControl;
            // This local shadows the finalPrice field, so the order's final price is not touched
            // here.
            decimal finalPrice = 0;
            foreach (DataRow drRow in OverallUserSelectedTaxes.Rows)
            {
                if (taxesTable.Select("TaxID=" + drRow["TaxID"].ToString()).Length > 0)
                {
                    DataRow taxRow = taxesTable.Select("TaxID=" + drRow["TaxID"].ToString())[0];
                    finalPrice = GetOveralTaxAddition( taxRow);
                    totalTaxes += finalPrice;
                    if (finalPrice > 0)
                    {
                        // Loaded with the page's LoadControl and added only for this response.
                        taxControl = (Admin.Controls.Orders.FinalTaxes)this.Page.LoadControl("~/Admin/Controls/Orders/FinalTaxes.ascx");
                        taxControl.TaxName = taxRow["TaxName"].ToString();
                        taxControl.TaxValue = string.Format("{0:C}", finalPrice);
                        OveralTaxesPanel.Controls.Add(taxControl);
                    }
                }
            }
            return totalTaxes;
        }
        /// <summary>
        /// Same address and formula lookup as GetTaxAddition. The formula is evaluated with
        /// shippingTotal and subTotal as they stand at the time, so callers run it after
        /// SetShippingMethodsInformations.
        /// </summary>
        private decimal GetOveralTaxAddition(DataRow taxRow)
        {
            DataTable sourceFormula = null, billingAddress = null;
            DataRow destinationDetails = null;
            string formula;
            int taxID = int.Parse(taxRow["TaxID"].ToString());
            decimal price = 0;
            int cityID = 0, stateID = 0;
            if (taxRow["DependsOn"].ToString() == "True")
            {
                billingAddress = AdminOrders.GetOrderBillingAddress(orderID);
            }
            else
            {
                billingAddress = AdminOrders.GetOrderShippingAddress(orderID);
            }
            if (billingAddress.Rows.Count > 0)
            {
                destinationDetails = billingAddress.Rows[0];
            }
            else
            {
                Response.Write("Unable to get shipping/billing address");
                Response.End();
            }

            if (int.TryParse(destinationDetails["CityID"].ToString(), out cityID))
            {
                sourceFormula = AdminTaxes.GetTaxFormulasForCityID(taxID, cityID);
            }
            else if (int.TryParse(destinationDetails["StateID"].ToString(), out stateID))
            {

                sourceFormula = AdminTaxes.GetTaxFormulasForStateID(taxID, stateID);
            }
            else
            {
                Response.Write("Unable to get destinationID");
                Response.End();
            }
            if (sourceFormula.Rows.Count > 0)
            {
                formula = sourceFormula.Rows[0]["DestinationFormula"].ToString();
                price = AdminTaxes.GetOveralTaxAddition(shippingTotal, subTotal, formula);
            }
            else
                return 0;
            
            return price;
        }
        /// <summary>
        /// finalPrice and shippingMethodID were set by Page_Load; without a positive price and a
        /// chosen method, the click does nothing. The true argument ends the response after the
        /// redirect.
        /// </summary>
        protected void NextSteplkb_Click(object sender, EventArgs e)
        {
                if (finalPrice > 0 && shippingMethodID > 0)
                {
                    
                    Response.Redirect("CreateOrderStep4.aspx?OrderID=" + orderID.ToString(), true);
                   
                }
          
        }

        /// <summary>
        /// The link sits in a grid template: its parent holds the OrderProductDetails panel and the
        /// row is two parents up. DataKeys values 0 and 1 are read as product ID and stack ID, so
        /// the grid's key names must stay in that order. The Product control is added only for this
        /// response.
        /// </summary>
        protected void ViewProductDetails_Click(object sender, EventArgs e)
        {
            int productID = 0, stackID = 0, index = -1;
            LinkButton clicked = (LinkButton)sender;
            Panel OrderProductDetails = (Panel)clicked.Parent.FindControl("OrderProductDetails");
            GridViewRow gridRow = (GridViewRow)clicked.Parent.Parent;
            int.TryParse(gridRow.DataItemIndex.ToString(), out index);

            int.TryParse(ProductsOrderGV.DataKeys[index].Values[0].ToString(), out productID);
            int.TryParse(ProductsOrderGV.DataKeys[index].Values[1].ToString(), out stackID);

            Admin.Controls.Orders.Product prodDetails =
                (Admin.Controls.Orders.Product)this.LoadControl("~/Admin/Controls/Orders/Product.ascx");
            prodDetails.ProductID = productID;
            prodDetails.StackID = stackID;
            prodDetails.OrderID = orderID;
            OrderProductDetails.Controls.Add(prodDetails);
        }
        /// <summary>
        /// Runs after Page_Load, so weightTotal and subTotal are already set. A value of 0 (the
        /// placeholder) or an unparsable value skips the update and only reloads the page.
        /// </summary>
        protected void ShippingMethodsdd_SelectedIndexChanged(object sender, EventArgs e)
        {
            int.TryParse(ShippingMethodsdd.SelectedValue, out shippingMethodID);
            if (shippingMethodID > 0)
            {


                AdminOrders.UpdateOrderShippingID(orderID, shippingMethodID);
                SetShippingMethods();
                SetShippingMethodsInformations();
            
                overalTax = GetOveralTaxes();

                // The call below passes 0 as the final price; GetOrderDetails recalculates only
                // when the order's FinalPrice is not above 0.
                finalPrice = subTotal + shippingTotal + overalTax;
                AdminOrders.UpdateOrderFinalValues(orderID, shippingMethodID, baseTotal, discountTotal, taxesTotal,
                    subTotal, weightTotal, shippingCharges, shippingDiscounts,
                    shippingTax, shippingTotal, overalTax, 0);

            }
            
            // Redirect ends the response; the GET that follows has IsPostBack false and rebuilds
            // the page from the order row.
            Response.Redirect("CreateOrderStep3.aspx?OrderID=" + orderID.ToString());
        }
        /// <summary>
        /// Applies or removes a discount chosen from the user's list. It needs a user on the order
        /// and a chosen shipping method; otherwise it writes a message and rebinds the list so
        /// DataBound reselects the current discount.
        /// </summary>
        protected void UpdateUsersDiscountsbtn_Click(object sender, EventArgs e)
        {
            // Local that hides the userID field, re-read from orderDetails.
            int userID = 0;
            int.TryParse(orderDetails["UserID"].ToString(), out userID);
            if (userID > 0 && shippingMethodID > 0)
            {

                // Writes straight into the selectedDiscount field that CalculateDiscount reads. A
                // value that does not parse also leaves 0 and so takes the removal branch; a
                // negative value does nothing.
                if (int.TryParse(AvailableUserDiscountsDD.SelectedValue, out selectedDiscount) && selectedDiscount > 0)
                {
                    DataTable usersCurrentDiscounts = AdminDiscounts.GetDiscountsFromUser(userID);
                    // Only a discount that AdminDiscounts lists for this user is applied.
                    if (usersCurrentDiscounts.Select("DiscountID=" + selectedDiscount.ToString()).Length > 0)
                    {
                        AdminOrders.UpdateOrderIDDiscountID(orderID, selectedDiscount);
                        CalculateDiscount();
                    }

                }
                else if (selectedDiscount == 0)
                {
                    AdminOrders.UpdateOrderIDRemoveDiscount(orderID);
                    Response.Redirect("CreateOrderStep3.aspx?OrderID=" + orderID.ToString(), true);
                }

            }
            else
            {
                Response.Write("Please select a shipping method first");
                AvailableUserDiscountsDD.DataBind();
            }

        }
        /// <summary>
        /// Checks the entered text with IsDiscountAvailableForUser, which must return an ID above
        /// 0. On success the discount is linked to the user and the page reloads so the discount
        /// list rebinds; otherwise the master shows an error.
        /// </summary>
        protected void AddNewDiscountbtn_Click(object sender, EventArgs e)
        {
            int discountID = 0;
            if (userID > 0 && NewDiscounttb.Text.Length > 0)
            {
                discountID = AdminDiscounts.IsDiscountAvailableForUser(NewDiscounttb.Text, userID);
                if (discountID > 0)
                {
                    AdminDiscounts.AddDiscountToUserID(discountID, userID);
                    Response.Redirect("CreateOrderStep3.aspx?OrderID=" + orderID.ToString(), true);
                }
                else
                {
                    Master.AddError("Unable to get a valid discount");
                }
            }
        }
        /// <summary>
        /// A DropDownList throws when more than one item is selected, so every other item is
        /// cleared. If no item matches selectedDiscount, none is marked and the list shows its
        /// first item.
        /// </summary>
        protected void AvailableUserDiscountsDD_DataBound(object sender, EventArgs e)
        {
            foreach (ListItem drRow in AvailableUserDiscountsDD.Items)
            {
                if (drRow.Value == selectedDiscount.ToString())
                {
                    drRow.Selected = true;
                }
                else {
                    drRow.Selected = false;
                }
            }
        }
    }
}
