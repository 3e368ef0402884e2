/*
 * Second step of building an order in the admin area. The page takes the order number from the
 * query string and shows the order's contact, billing and shipping data. From here the admin can
 * pick a customer from a searchable user list, remove products and save the edited data before
 * going on to step three. Page_Load checks the OrderID and rebuilds the user search query on every
 * request, but loads the stored order only on the first one. Extra per-field options are added as
 * user controls into three panels, keyed by location 1 (contact), 2 (billing) and 3 (shipping).
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;

namespace CyvoRio.Admin.Orders
{
    public partial class CreateOrderStep2 :System.Web.UI.Page
    {
        /// <summary>
        /// Parsed from the query string in every Page_Load, so every handler below works on the
        /// current order. If parsing fails the response is ended before any handler runs.
        /// </summary>
        protected int orderID;
        /// <summary>
        /// Set only during the request that fills it, either from the order on first load or from
        /// the selected grid row. It is not kept across postbacks, so it starts at 0 on each
        /// request.
        /// </summary>
        protected int userID = 0;

        //orderDetails is the row that is returned each time by GarlaRix.AdminOrders.GetOrderDetails();
        private DataRow orderDetails;

        /// <summary>
        /// Hides Page.Master with a cast to the site's Master type, so CheckLogedIn and
        /// SetSectionName can be called directly. The cast throws if the page uses another master.
        /// </summary>
        public Master Master
        {
            get { return (Master)base.Master; }
        }

        /// <summary>
        /// The login check runs before anything else. The user search query is rebuilt on each
        /// request so the user grid follows the current contents of the three search boxes.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Master.CheckLogedIn();
            Master.SetSectionName("Create Order");
            // A missing or empty OrderID sends the browser to step one with OrderID=New. Redirect
            // with one argument ends the response, so nothing below runs.
            if (String.IsNullOrEmpty(Request.QueryString["OrderID"]))
            {
                //if there is no query string with orderid redirect to orderingstep1 and generate a new order id
                Response.Redirect("CreateOrderStep1.aspx?OrderID=New");
            }
            else
            {
                // A non-numeric OrderID such as "abc" writes a plain message and ends the
                // response, so no handler ever sees orderID 0 from a bad value.
                if (!Int32.TryParse(Request.QueryString["OrderID"], out orderID))
                {
                    Response.Write("Unable to parse orderid");
                    Response.End();
                }
            }
            OrderIDlbl.Text = orderID.ToString();

            MakeSearchString();

            // Order data is loaded into the controls only on the first request. On postbacks the
            // posted text box values are kept, so edits are not overwritten before a save handler
            // reads them.
            if (!IsPostBack)
            {
                GetOrderDetails();
            }
        }

        /// <summary>
        /// Reads the order's header row and keeps its UserID in userID, which stays 0 if the column
        /// is empty or not a number. It then fills the whole form from the order.
        /// </summary>
        private void GetOrderDetails()
        {
            //Get the order details table with OrderID and UserID as column names
            orderDetails = GarlaRix.AdminOrders.GetOrderDetails(orderID);

            //Parse the UserID
            Int32.TryParse(orderDetails["UserID"].ToString(), out userID);

            //Set the Order Details
            SetOrderDetails();
        }

        /// <summary>
        /// Fills the form from the chosen customer's profile instead of the order. Contact fields
        /// come from the first row of the user data, which throws if the user has no row. Order
        /// matters: SetUserOptions clears all three panels, so it must run before billing and
        /// shipping options are added, or those controls would be removed. Shipping data is loaded
        /// only when the user's SameAsBilling is stored as false.
        /// </summary>
        private void SetUserDetails()
        {
            DataRow row = GarlaRix.AdminUsers.GetUserData(userID).Rows[0];
            FullNameContacttb.Text = row["FullName"].ToString();
            EmailContacttb.Text = row["Email"].ToString();
            PhoneContacttb.Text = row["Phone"].ToString();

            //Set the user Contact Informations Options
            SetUserOptions();

            //Set The user Billing Informations
            SetUserBillingInformations();

            //Set the user Billing Options
            SetUserBillingOptions();

            //If the user have his shipping information the same as the billing one
            if (row["SameAsBilling"].ToString() == "False")
            {
                // Reached only when the SameAsBilling text is exactly "False", the way a false
                // boolean formats. Any other text, including the empty text of a null, counts as
                // same-as-billing.
                ShippingSameAsBilling.Checked = false;
                ShowShippingPanel.Visible = true;
                //Set the user shipping informations
                SetUserShippingInformations();
                //Set the user shipping informations option
                SetUserShippingOptions();
            }
            else
            {
                // Shipping is hidden and the shipping panel gets no option controls, because
                // SetUserOptions already emptied it.
                ShippingSameAsBilling.Checked = true;
                ShowShippingPanel.Visible = false;
            }
        }

        /// <summary>
        /// Copies the user's first billing row, if there is one, into the billing fields. With no
        /// row the fields keep what they held. Values are selected through the cascading dropdown
        /// extenders. The city is selected only when OtherCity is empty, so a typed city takes
        /// precedence over a listed one.
        /// </summary>
        private void SetUserBillingInformations()
        {
            DataTable data = GarlaRix.AdminUsers.GetUserBilling(userID);
            if (data.Rows.Count > 0)
            {
                DataRow row = data.Rows[0];
                FullNameBillingtb.Text = row["FullName"].ToString();
                AddressBillingtb.Text = row["Address"].ToString();
                //Check if is the other city thats selected
                OtherCityBillingtb.Text = row["OtherCity"].ToString();
                ZipCodeBillingtb.Text = row["ZipCode"].ToString();
                CountriesBillingccdd.SelectedValue = row["CountryID"].ToString();
                StatesBillingccdd.SelectedValue = row["StateID"].ToString();
                //If other city is null then check if the City droping than can be populated to the CityID 
                if (row["OtherCity"].ToString().Length == 0)
                {
                    CityBillingccdd.SelectedValue = row["CityID"].ToString();
                }
            }
        }
        /// <summary>
        /// Same steps as SetUserBillingInformations, but for the user's shipping row and the
        /// shipping controls.
        /// </summary>
        private void SetUserShippingInformations()
        {
            DataTable data = GarlaRix.AdminUsers.GetUserShipping(userID);
            if (data.Rows.Count > 0)
            {
                DataRow row = data.Rows[0];
                FullNameShippingtb.Text = row["FullName"].ToString();
                AddressShippingtb.Text = row["Address"].ToString();
                //Check if is the other city thats selected
                OtherCityShippingtb.Text = row["OtherCity"].ToString();
                ZipCodeShippingtb.Text = row["ZipCode"].ToString();
                CountriesShippingccdd.SelectedValue = row["CountryID"].ToString();
                StatesShippingccdd.SelectedValue = row["StateID"].ToString();
                //If other city is null then check if the City droping than can be populated to the CityID 
                if (row["OtherCity"].ToString().Length == 0)
                {
                    CitiesShippingccdd.SelectedValue = row["CityID"].ToString();
                }
            }
        }

        /// <summary>
        /// Clears all three option panels, then adds the user's contact options at location 1. The
        /// clearing keeps a reload after choosing another user from leaving old controls behind or
        /// adding a second control with the same ID. Rows with a FieldType other than "1", "2" or
        /// "3" are skipped.
        /// </summary>
        private void SetUserOptions()
        {
            ContactInformationPanel.Controls.Clear();
            BillingPanel.Controls.Clear();
            ShippingPanel.Controls.Clear();
            DataTable data = GarlaRix.AdminUsers.GetUserOptions(userID);
            foreach (DataRow row in data.Rows)
            {
                switch (row["FieldType"].ToString())
                {
                    case "1":
                        AddTextBoxField(row, 1);
                        break;
                    case "2":
                        CheckBoxField(row,1);
                        break;
                    case "3":
                        AddSelectBox(row, 1);
                        break;
                }
            }
        }
        /// <summary>
        /// Adds the user's billing options at location 2 without clearing, because SetUserOptions
        /// has just emptied BillingPanel.
        /// </summary>
        private void SetUserBillingOptions()
        {
            DataTable data = GarlaRix.AdminUsers.GetUserBillingOptions(userID);
            foreach (DataRow row in data.Rows)
            {
                switch (row["FieldType"].ToString())
                {
                    case "1":
                        AddTextBoxField(row, 2);
                        break;
                    case "2":
                        CheckBoxField(row, 2);
                        break;
                    case "3":
                        AddSelectBox(row, 2);
                        break;
                }
            }
        }
        /// <summary>
        /// Adds the user's shipping options at location 3. ShippingPanel was emptied by
        /// SetUserOptions earlier in SetUserDetails.
        /// </summary>
        private void SetUserShippingOptions()
        {
            DataTable data = GarlaRix.AdminUsers.GetUserShippingOptions(userID);
            foreach (DataRow row in data.Rows)
            {
                switch (row["FieldType"].ToString())
                {
                    case "1":
                        AddTextBoxField(row, 3);
                        break;
                    case "2":
                        CheckBoxField(row, 3);
                        break;
                    case "3":
                        AddSelectBox(row, 3);
                        break;
                }
            }
        }

        /// <summary>
        /// Mirror of SetUserDetails that reads from the order itself. The contact fields come from
        /// orderDetails, so GetOrderDetails must have set it first, since it is null on postbacks.
        /// GetOrderOptions clears the panels, which is why it runs before the billing and shipping
        /// options are added.
        /// </summary>
        private void SetOrderDetails()
        {
            FullNameContacttb.Text = orderDetails["FullName"].ToString();
            EmailContacttb.Text = orderDetails["Email"].ToString();
            PhoneContacttb.Text = orderDetails["Phone"].ToString();
            //Set the order Contact Informations Options
            GetOrderOptions();

            //Set The order Billing Informations
            SetOrderBillingInformations();

            //Set the order Billing Options
            GetOrderBillingOptions();

            //If the user have his shipping information the same as the billing one
            if (orderDetails["SameAsBilling"].ToString() == "False")
            {
                // Same "False" text test as for users. Only then are the order's shipping address
                // and shipping options loaded.
                ShippingSameAsBilling.Checked = false;
                ShowShippingPanel.Visible = true;
                //Set the user shipping informations
                SetShippingInformations();
                //Set the user shipping informations option
                SetOrderShippingOptions();
            }
            else
            {
                ShippingSameAsBilling.Checked = true;
                ShowShippingPanel.Visible = false;
            }
        }

        /// <summary>
        /// Copies the order's first billing row into the billing fields. The city is selected only
        /// when no other city text is stored, and with no row nothing changes.
        /// </summary>
        private void SetOrderBillingInformations()
        {
            DataTable data = GarlaRix.AdminOrders.GetOrderBilling(orderID);
            if (data.Rows.Count > 0)
            {
                DataRow row = data.Rows[0];
                FullNameBillingtb.Text = row["FullName"].ToString();
                AddressBillingtb.Text = row["Address"].ToString();
                //Check if is the other city thats selected
                OtherCityBillingtb.Text = row["OtherCity"].ToString();
                ZipCodeBillingtb.Text = row["ZipCode"].ToString();
                CountriesBillingccdd.SelectedValue = row["CountryID"].ToString();
                StatesBillingccdd.SelectedValue = row["StateID"].ToString();
                //If other city is null then check if the City droping than can be populated to the CityID 
                if (row["OtherCity"].ToString().Length == 0)
                {
                    CityBillingccdd.SelectedValue = row["CityID"].ToString();
                }
            }
        }
        /// <summary>
        /// Loads the order's shipping row into the shipping fields. Also called when the
        /// same-as-billing box is unchecked, which replaces any shipping text typed before.
        /// </summary>
        private void SetShippingInformations()
        {
            DataTable data = GarlaRix.AdminOrders.GetOrderShipping(orderID);
            if (data.Rows.Count > 0)
            {
                DataRow row = data.Rows[0];
                FullNameShippingtb.Text = row["FullName"].ToString();
                AddressShippingtb.Text = row["Address"].ToString();
                //Check if is the other city thats selected
                OtherCityShippingtb.Text = row["OtherCity"].ToString();
                ZipCodeShippingtb.Text = row["ZipCode"].ToString();
                CountriesShippingccdd.SelectedValue = row["CountryID"].ToString();
                StatesShippingccdd.SelectedValue = row["StateID"].ToString();
                //If other city is null then check if the City droping than can be populated to the CityID 
                if (row["OtherCity"].ToString().Length == 0)
                {
                    CitiesShippingccdd.SelectedValue = row["CityID"].ToString();
                }
            }
        }

        /// <summary>
        /// Clears all three panels, then adds the order's contact options at location 1, using the
        /// same FieldType mapping as SetUserOptions.
        /// </summary>
        private void GetOrderOptions()
        {
            ContactInformationPanel.Controls.Clear();
            BillingPanel.Controls.Clear();
            ShippingPanel.Controls.Clear();
            DataTable data = GarlaRix.AdminOrders.GetOrderOptions(orderID);
            foreach (DataRow row in data.Rows)
            {
                switch (row["FieldType"].ToString())
                {
                    case "1":
                        AddTextBoxField(row, 1);
                        break;
                    case "2":
                        CheckBoxField(row, 1);
                        break;
                    case "3":
                        AddSelectBox(row, 1);
                        break;
                }
            }
        }
        /// <summary>
        /// Adds the order's billing options at location 2, relying on GetOrderOptions having just
        /// emptied BillingPanel.
        /// </summary>
        private void GetOrderBillingOptions()
        {
            DataTable data = GarlaRix.AdminOrders.GetOrderBillingOptions(orderID);
            foreach (DataRow row in data.Rows)
            {
                switch (row["FieldType"].ToString())
                {
                    case "1":
                        AddTextBoxField(row, 2);
                        break;
                    case "2":
                        CheckBoxField(row, 2);
                        break;
                    case "3":
                        AddSelectBox(row, 2);
                        break;
                }
            }
        }
        /// <summary>
        /// Adds the order's shipping options at location 3. The panel must be empty first, either
        /// through GetOrderOptions or through the Clear in the checkbox handler.
        /// </summary>
        private void SetOrderShippingOptions()
        {
            DataTable data = GarlaRix.AdminOrders.GetOrderShippingOptions(orderID);
            foreach (DataRow row in data.Rows)
            {
                switch (row["FieldType"].ToString())
                {
                    case "1":
                        AddTextBoxField(row, 3);
                        break;
                    case "2":
                        CheckBoxField(row, 3);
                        break;
                    case "3":
                        AddSelectBox(row, 3);
                        break;
                }
            }
        }

        /// <summary>
        /// Loads the text field control and gives it an ID built from location and FieldID, so
        /// location 2 with FieldID 14 gives "UserFieldUC_2_14". Row and location are set before the
        /// control is added, because adding it to a loaded page runs its load stage at once. A
        /// location outside 1 to 3 configures the control but adds it nowhere. Reloading a panel
        /// without clearing it would add a second control with the same ID.
        /// </summary>
        private void AddTextBoxField(DataRow row, int location)
        {
            CyvoRio.Admin.Controls.Orders.Addresses.TextField uc = (Admin.Controls.Orders.Addresses.TextField)LoadControl("~/Admin/Controls/Orders/Addresses/TextField.ascx");
            uc.ID = "UserFieldUC_" + location.ToString() + "_" + row["FieldID"].ToString();
            uc.FieldRow = row;
            uc.FieldLocation = location;
            switch (location)
            {
                case 1:
                    ContactInformationPanel.Controls.Add(uc);
                    break;
                case 2:
                    BillingPanel.Controls.Add(uc);
                    break;
                case 3:
                    ShippingPanel.Controls.Add(uc);
                    break;
            }
        }

        /// <summary>
        /// Same steps as AddTextBoxField, using the select box control instead.
        /// </summary>
        private void AddSelectBox(DataRow row, int location)
        {
            CyvoRio.Admin.Controls.Orders.Addresses.SelectBox uc = (Admin.Controls.Orders.Addresses.SelectBox)LoadControl("~/Admin/Controls/Orders/Addresses/SelectBox.ascx");
            uc.ID = "UserFieldUC_" + location.ToString() + "_" + row["FieldID"].ToString();
            uc.FieldRow = row;
            uc.FieldLocation = location;
            switch (location)
            {
                case 1:
                    ContactInformationPanel.Controls.Add(uc);
                    break;
                case 2:
                    BillingPanel.Controls.Add(uc);
                    break;
                case 3:
                    ShippingPanel.Controls.Add(uc);
                    break;
            }
        }

        /// <summary>
        /// Same steps as AddTextBoxField, using the check box control instead.
        /// </summary>
        private void CheckBoxField(DataRow row, int location)
        {
            CyvoRio.Admin.Controls.Orders.Addresses.CheckBoxField uc = (Admin.Controls.Orders.Addresses.CheckBoxField)LoadControl("~/Admin/Controls/Orders/Addresses/CheckBoxField.ascx");
            //Give the control a unique id
            uc.ID = "UserFieldUC_" + location.ToString() + "_" + row["FieldID"].ToString();
            uc.FieldRow = row;
            uc.FieldLocation = location;
            switch (location)
            {
                case 1:
                    ContactInformationPanel.Controls.Add(uc);
                    break;
                case 2:
                    BillingPanel.Controls.Add(uc);
                    break;
                case 3:
                    ShippingPanel.Controls.Add(uc);
                    break;
            }
        }


        /// <summary>
        /// The clicked LinkButton's parent is the grid cell, and the cell's parent is the row.
        /// Product and stack IDs come from the first two DataKeys values at that row's
        /// DataItemIndex. A product details control for that product, stack and order is then added
        /// into the row's OrderProductDetails panel.
        /// </summary>
        protected void ViewProductDetails_Click(object sender, EventArgs e)
        {
            Int32 productID, stackID;
            Int32 dataItemIndex = -1;//we are going to be using this to get the dataitem index from the databound control
            LinkButton lb = (LinkButton)sender;
            //try to find the controls on the gridview page
            Panel productDetailsPanel = (Panel)lb.Parent.FindControl("OrderProductDetails");
              

            //get the grid view row of the link to be used for FindControls
            GridViewRow gvr = (GridViewRow)lb.Parent.Parent;
            //parsethe rowitemindex to get data index
            Int32.TryParse(gvr.DataItemIndex.ToString(), out dataItemIndex);
            //Get the index of the datakey
            Int32.TryParse(ProductsOrderGV.DataKeys[dataItemIndex].Values[0].ToString(), out productID);
            // A key value that is not a number leaves stackID at 0 rather than throwing.
            Int32.TryParse(ProductsOrderGV.DataKeys[dataItemIndex].Values[1].ToString(), out stackID);

            //create the control
            CyvoRio.Admin.Controls.Orders.Product pdetails = (Admin.Controls.Orders.Product)LoadControl("~/Admin/Controls/Orders/Product.ascx");
            // Set before the control is added, since adding it runs its load stage straight away.
            pdetails.ProductID = productID;
            pdetails.StackID = stackID;
            pdetails.OrderID = orderID;
            
            //add the newly created control
           productDetailsPanel.Controls.Add(pdetails);
        }
        //deletes an order row
        protected void Updatebtn_Click(object sender, EventArgs e)
        {
            Int32 productID, stackID;
            Int32 dataItemIndex = -1;//we are going to be using this to get the dataitem index from the databound control

            // The sender is the row's LinkButton, and its parent's parent is the GridViewRow.
            LinkButton lb = (LinkButton)sender;
            //get the grid view row of the link to be used for FindControls
            GridViewRow gvr = (GridViewRow)lb.Parent.Parent;
            //parsethe rowitemindex to get data index
            Int32.TryParse(gvr.DataItemIndex.ToString(), out dataItemIndex);
            // The delete runs only for a row with a data index of 0 or more, which is then used to
            // look up its DataKeys.
            if (dataItemIndex >= 0)
            {
                //get values
                Int32.TryParse(ProductsOrderGV.DataKeys[dataItemIndex].Values[0].ToString(), out productID);
                Int32.TryParse(ProductsOrderGV.DataKeys[dataItemIndex].Values[1].ToString(), out stackID);
                //send to asp admin shop delete product from order
                GarlaRix.AdminOrders.DeleteProductFromOrder(orderID, productID, stackID);

               
                //refresh grid view
                ProductsOrderGV.DataBind();
            }
        }

        

        /// <summary>
        /// Saves the form into the order before leaving, so edits made here reach step three. The
        /// one-argument Redirect ends the response.
        /// </summary>
        protected void NextSteplkb_Click(object sender, EventArgs e)
        {
            UpdateOrderInformations();
            Response.Redirect("CreateOrderStep3.aspx?OrderID=" + orderID.ToString());
        }

        #region User Search



        //show or hide users
        protected void ToogleFilter_Click(object sender, EventArgs e)
        {
            // Each click flips the filter panel between shown and hidden.
            if (FiltersPanel.Visible)
            {
                FiltersPanel.Visible = false;
            }
            else
            {
                FiltersPanel.Visible = true;
            }
        }
        //Search User
        protected void SearchUserlkb_Click(object sender, EventArgs e)
        {
            // Rebuilds the query from the current search boxes and parameters, replacing the one
            // set in Page_Load.
            MakeSearchString();
        }

        private void MakeSearchString()
        {
            StringBuilder sqlString = new StringBuilder();

            sqlString.Append("SELECT [UserID], [Email], [FullName], [Active] FROM [Users]");

            //if there are user data search perameters
            int counter = 0;
            // Cleared first because this can run twice in one request, from Page_Load and from the
            // search click, and Add would otherwise register the same parameter name twice.
            UsersDS.SelectParameters.Clear();
            if (EmailSearchtb.Text.Length > 0)
            {                
                sqlString.Append(" WHERE ([Email] LIKE '%' + @Email + '%')");
                UsersDS.SelectParameters.Add("Email", TypeCode.String, EmailSearchtb.Text);
                counter++;
            }

            if (UserIDSearchtb.Text.Length > 0)
            {
                // counter counts the conditions already added, so a second condition gets AND
                // instead of a second WHERE.
                if (counter == 0)
                    sqlString.Append(" WHERE ([UserID] = @UserID )");
                else
                    sqlString.Append(" AND ([UserID] = @UserID )");
                UsersDS.SelectParameters.Add("UserID", TypeCode.String, UserIDSearchtb.Text);
                counter++;
            }

            if (FullNameSearchtb.Text.Length > 0)
            {
                if (counter == 0)
                    sqlString.Append(" WHERE ([FullName] LIKE '%' + @FullName + '%')");
                else
                    sqlString.Append(" AND ([FullName] LIKE '%' + @FullName + '%')");

                UsersDS.SelectParameters.Add("FullName", TypeCode.String, FullNameSearchtb.Text);
                counter++;
            }

            // Highest UserID first.
            sqlString.Append(" ORDER BY [UserID] DESC");
            UsersDS.SelectCommand = sqlString.ToString();
        }

        //selectw user on index changeds
        protected void UsersGV_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when no row is selected.
            if (UsersGV.SelectedIndex > -1)
            {
                userID = 0;
                // int.Parse throws if the selected data key is not numeric.
                userID = int.Parse(UsersGV.SelectedDataKey.Value.ToString());

                // Links the chosen user to the order before the form is refilled from that user's
                // profile.
                GarlaRix.AdminOrders.SetUserIDToOrderID(orderID, userID);

                // The contact, billing and shipping fields now show the user's stored data. They
                // reach the order only when the form is saved.
                SetUserDetails();
            }
        }
        #endregion

        /// <summary>
        /// Stores the new same-as-billing flag on the order at once. Checking hides the shipping
        /// block and drops its option controls. Unchecking clears the panel, then reloads the
        /// order's stored shipping data and options, so no control ID is added twice.
        /// </summary>
        protected void ShippingSameAsBilling_CheckedChanged(object sender, EventArgs e)
        {
            if (ShippingSameAsBilling.Checked)
            {
                ShowShippingPanel.Visible = false;
                ShippingPanel.Controls.Clear();
                GarlaRix.AdminOrders.SetOrderSameAsBilling(orderID, true);
            }
            else
            {
                ShowShippingPanel.Visible = true;
                //Clear the controls input
                ShippingPanel.Controls.Clear();
                GarlaRix.AdminOrders.SetOrderSameAsBilling(orderID, false);
                SetShippingInformations();
                SetOrderShippingOptions();
            }
        }

        /// <summary>
        /// Saves the form without leaving the page.
        /// </summary>
        protected void UpdateUserInformationsbtn_Click(object sender, EventArgs e)
        {
            UpdateOrderInformations();

        }
        /// <summary>
        /// Writes the contact fields every time. Billing is saved only when both the country and
        /// state dropdowns hold numeric values, and the city falls back to 0 when none is chosen.
        /// When shipping is the same as billing, the billing text and the numbers parsed for
        /// billing are written as the shipping address too.
        /// </summary>
        private void UpdateOrderInformations()
        {
            GarlaRix.AdminOrders.UpdateOrderContactInformation(orderID, EmailContacttb.Text, FullNameContacttb.Text, PhoneContacttb.Text);
            Int32 Countryselectedvalue = 0, Cityselectedvalue = 0, Stateselectedvalue = 0;
            // Because of &&, the state is parsed only if the country parses. Country "3" with an
            // empty state fails, so billing is not saved.
            if (Int32.TryParse(CountriesBillingdd.SelectedValue, out Countryselectedvalue) && Int32.TryParse(StatesBillingdd.SelectedValue, out Stateselectedvalue))
            {
                // An empty or non-numeric city selection leaves 0.
                Int32.TryParse(CityBillingdd.SelectedValue, out Cityselectedvalue);
                Response.Write(Cityselectedvalue);
                GarlaRix.AdminOrders.UpdateOrderBillingInformation(orderID,
                    AddressBillingtb.Text,
                    FullNameBillingtb.Text,
                    Countryselectedvalue,
                    Stateselectedvalue,
                    Cityselectedvalue,
                    OtherCityBillingtb.Text,
                    ZipCodeBillingtb.Text);
            }


            // Shipping becomes a copy of the billing fields, and the flag is stored again along
            // with it.
            if (ShippingSameAsBilling.Checked)
            {
                GarlaRix.AdminOrders.UpdateOrderShippingInformation(orderID,
                    AddressBillingtb.Text,
                    FullNameBillingtb.Text,
                    Countryselectedvalue,
                    Stateselectedvalue,
                    Cityselectedvalue,
                    OtherCityBillingtb.Text,
                    ZipCodeBillingtb.Text);
                GarlaRix.AdminOrders.SetOrderSameAsBilling(orderID, true);
            }
            else
            {
                
                // Separate shipping follows the same rule: numeric country and state are required,
                // and the city is 0 if none is chosen. Otherwise neither the shipping address nor
                // the flag is changed.
                if (Int32.TryParse(CountriesShippingdd.SelectedValue, out Countryselectedvalue) && Int32.TryParse(StatesShippingdd.SelectedValue, out Stateselectedvalue))
                {
                    Cityselectedvalue = 0;
                    Int32.TryParse(CitiesShippingdd.SelectedValue, out Cityselectedvalue);
                    GarlaRix.AdminOrders.UpdateOrderShippingInformation(orderID,
                        AddressShippingtb.Text,
                        FullNameShippingtb.Text,
                        Countryselectedvalue,
                        Stateselectedvalue,
                        Cityselectedvalue,
                        OtherCityShippingtb.Text,
                        ZipCodeShippingtb.Text);
                    GarlaRix.AdminOrders.SetOrderSameAsBilling(orderID, false);
                }
            }
        }
    }
}
