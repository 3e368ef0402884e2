/*
 * Admin page logic for viewing and editing one user, chosen by the UserID query string. On the
 * first request Page_Load fills the contact, billing and shipping inputs from GarlaRix.AdminUsers.
 * It also builds user controls for the user's custom fields into three placeholders: location 1 is
 * contact, 2 is billing and 3 is shipping. The click and change handlers write back through the
 * same class: the password, the shipping-same-as-billing flag, and the contact, billing and
 * shipping details. Every handler depends on userID, which Page_Load parses on each request before
 * any event handler runs.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DBauer.Web.UI.WebControls;

namespace CyvoRio.Admin.Users
{
    public partial class User : System.Web.UI.Page
    {
        /// <summary>
        /// Set in Page_Load on every request, first load and postback alike, because page fields do
        /// not survive between requests; every data call below passes it.
        /// </summary>
        protected int userID;

        /// <summary>
        /// Casts base.Master to the site's Master type so that CheckLogedIn and SetSectionName can
        /// be called; a page given a different master throws InvalidCastException here.
        /// </summary>
        public Master Master
        {
            get
            {
                return ((Master)base.Master);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Master.CheckLogedIn();
            Master.SetSectionName("Users");

            // Without a UserID the response is ended here, so nothing below runs; Response.End
            // stops the request by throwing ThreadAbortException.
            if (String.IsNullOrEmpty(Request.QueryString["UserID"]))
            {
                Response.End();
            }
            else
            {
                // int.Parse throws for a non-numeric or out-of-range value rather than defaulting
                // to 0.
                userID = int.Parse(Request.QueryString["UserID"]);
            }
            

            // Stored values are loaded only on the first request, so on postbacks the inputs keep
            // what the admin typed for the update handlers to read. The custom-field controls are
            // also created only on this path.
            if (!IsPostBack)
            {
                GetUserData();
            }

        }


        private void GetUserData()
        {
            // Each of the three lookups takes Rows[0]; when a lookup returns no rows, the indexer
            // throws rather than leaving the fields empty.
            DataRow row = GarlaRix.AdminUsers.GetUserData(userID).Rows[0];

            UserNamelbl.Text = row["Email"].ToString();
            FullNameContacttb.Text = row["FullName"].ToString();
            EmailContacttb.Text = row["Email"].ToString();
            PhoneContacttb.Text = row["Phone"].ToString();

            // The column text is compared with "True", which is what a boolean gives from
            // ToString. The box is only ever checked here, so an inactive user keeps the default
            // state from the markup.
            if (row["Active"].ToString() == "True")
                UserEnabledcb.Checked = true;



            DataTable tbl = GarlaRix.AdminUsers.GetUserBilling(userID);
            DataRow billrow = tbl.Rows[0];

            FullNameBillingtb.Text = billrow["FullName"].ToString();
            AddressBillingtb.Text = billrow["Address"].ToString();
            OtherCityBillingtb.Text = billrow["OtherCity"].ToString();
            ZipCodeBillingtb.Text = billrow["ZipCode"].ToString();
            // Stored IDs are handed to the AjaxControlToolkit extenders as strings; a DBNull
            // column becomes an empty string through ToString.
            CountriesBillingccdd.SelectedValue = billrow["CountryID"].ToString();
            StatesBillingccdd.SelectedValue = billrow["StateID"].ToString();

            // Stored OtherCity text takes precedence: the city list is preselected only when
            // OtherCity is empty, and any OtherCity text leaves it unset.
            if (billrow["OtherCity"].ToString().Length == 0)
            {
                CityBillingccdd.SelectedValue = billrow["CityID"].ToString();
            }


            DataTable shippingTbl = GarlaRix.AdminUsers.GetUserShipping(userID);
            DataRow shippingrow = shippingTbl.Rows[0];

            FullNameShippingtb.Text = shippingrow["FullName"].ToString();
            AddressShippingtb.Text = shippingrow["Address"].ToString();
            OtherCityShippingtb.Text = shippingrow["OtherCity"].ToString();
            ZipCodeShippingtb.Text = shippingrow["ZipCode"].ToString();
            CountriesShippingccdd.SelectedValue = shippingrow["CountryID"].ToString();
            StatesShippingccdd.SelectedValue = shippingrow["StateID"].ToString();

            // Same precedence rule as billing: the shipping city list is preselected only when no
            // OtherCity text is stored.
            if (shippingrow["OtherCity"].ToString().Length == 0)
            {
                CitiesShippingccdd.SelectedValue = shippingrow["CityID"].ToString();
            }


            // GetUserOptions clears all three placeholders before it adds the contact fields, so
            // it must run first; calling it after the billing or shipping loaders would discard
            // their controls.
            GetUserOptions();
            GetUserBillingOptions();
            GetUserShippingOptions();
            

            // SameAsBilling is read from the contact row. When it is set, the shipping table is
            // hidden, but its inputs still hold the loaded shipping values.
            if (row["SameAsBilling"].ToString() == "True")
            {
                ShippingSameAsBilling.Checked = true;
                ShowShippingPanel.Visible = false;
            }

        }


        /// <summary>
        /// FieldType "1" becomes a text field, "2" a check box and "3" a select box; any other type
        /// is skipped without error. Location 1 sends each control to the contact placeholder.
        /// </summary>
        private void GetUserOptions()
        {
            this.ContactInformationPanel.Controls.Clear();
            BillingPanel.Controls.Clear();
            ShippingPanel.Controls.Clear();

            DataTable tbl = GarlaRix.AdminUsers.GetUserOptions(userID);

            foreach (DataRow row in tbl.Rows)
            {

                string type = row["FieldType"].ToString();

                switch (type)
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
        /// Same dispatch as GetUserOptions but with location 2. It does not clear BillingPanel
        /// itself and relies on GetUserOptions having done so first.
        /// </summary>
        private void GetUserBillingOptions()
        {
            DataTable tbl = GarlaRix.AdminUsers.GetUserBillingOptions(userID);

            foreach (DataRow row in tbl.Rows)
            {
                string type = row["FieldType"].ToString();

                switch (type)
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
        /// Location 3 variant; like the billing loader, it relies on the earlier clear.
        /// </summary>
        private void GetUserShippingOptions()
        {
            DataTable tbl = GarlaRix.AdminUsers.GetUserShippingOptions(userID);

            foreach (DataRow row in tbl.Rows)
            {
                string type = row["FieldType"].ToString();

                switch (type)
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
        /// Loads TextField.ascx, hands it the field row and location, and adds it to the
        /// placeholder for that location. The ID combines both, so location 2 with FieldID 15 gives
        /// "UserFieldUC_2_15", and the same field can appear in several panels without an ID clash.
        /// A location outside 1 to 3 creates the control but adds it nowhere.
        /// </summary>
        private void AddTextBoxField(DataRow row, int location)
        {
            CyvoRio.Admin.Controls.Users.TextField uc = (CyvoRio.Admin.Controls.Users.TextField)Page.LoadControl("~/Admin/Controls/Users/TextField.ascx");

            uc.ID = "UserFieldUC_" + location.ToString() + "_" + row["FieldID"].ToString();
            uc.FieldRow = row;
            uc.FieldLocation = location;

            switch (location)
            {
                case 1:
                    this.ContactInformationPanel.Controls.Add(uc);
                    break;
                case 2:
                    this.BillingPanel.Controls.Add(uc);
                    break;
                case 3:
                    this.ShippingPanel.Controls.Add(uc);
                    break;
            }
        }
        /// <summary>
        /// Same as AddTextBoxField except that it loads SelectBox.ascx; all three builders share
        /// the UserFieldUC_location_FieldID ID pattern.
        /// </summary>
        private void AddSelectBox(DataRow row, int location)
        {
            CyvoRio.Admin.Controls.Users.SelectBox uc = (CyvoRio.Admin.Controls.Users.SelectBox)Page.LoadControl("~/Admin/Controls/Users/SelectBox.ascx");
            uc.ID = "UserFieldUC_" + location.ToString() + "_" + row["FieldID"].ToString();
            uc.FieldRow = row;
            uc.FieldLocation = location;

            switch (location)
            {
                case 1:
                    this.ContactInformationPanel.Controls.Add(uc);
                    break;
                case 2:
                    this.BillingPanel.Controls.Add(uc);
                    break;
                case 3:
                    this.ShippingPanel.Controls.Add(uc);
                    break;
            }
        }
        /// <summary>
        /// Check-box counterpart of the two builders above; it loads CheckBoxField.ascx.
        /// </summary>
        private void CheckBoxField(DataRow row, int location)
        {
            CyvoRio.Admin.Controls.Users.CheckBoxField uc = (CyvoRio.Admin.Controls.Users.CheckBoxField)Page.LoadControl("~/Admin/Controls/Users/CheckBoxField.ascx");
            uc.ID = "UserFieldUC_" + location.ToString() + "_" + row["FieldID"].ToString();
            uc.FieldRow = row;
            uc.FieldLocation = location;

            switch (location)
            {
                case 1:
                    this.ContactInformationPanel.Controls.Add(uc);
                    break;
                case 2:
                    this.BillingPanel.Controls.Add(uc);
                    break;
                case 3:
                    this.ShippingPanel.Controls.Add(uc);
                    break;
            }
        }


        /// <summary>
        /// Sets the confirmation text first, then stores the Passwordtb text as the password for
        /// userID.
        /// </summary>
        protected void UpdatePasslb_Click(object sender, EventArgs e)
        {

            PasswordUpdateSuccesslbl.Text = "Password changed";
            GarlaRix.AdminUsers.UpdateUserPassword(userID, Passwordtb.Text);
        }

        /// <summary>
        /// Writes the flag to storage at once, without waiting for Updatebtn_Click, and shows the
        /// shipping table only when the box is cleared.
        /// </summary>
        protected void ShippingSameAsBilling_CheckedChanged(object sender, EventArgs e)
        {
            GarlaRix.AdminUsers.SetSameAsBilling(userID, ShippingSameAsBilling.Checked);

            if (ShippingSameAsBilling.Checked)
            {
                ShowShippingPanel.Visible = false;
            }
            else
            {
                ShowShippingPanel.Visible = true;
            }
            
        }


        /// <summary>
        /// Contact details are always saved. Billing and shipping are each saved only when their
        /// country and state lists hold numeric values.
        /// </summary>
        protected void Updatebtn_Click(object sender, EventArgs e)
        {

            GarlaRix.AdminUsers.UpdateContactInformation(userID,
                                                    EmailContacttb.Text,
                                                    FullNameContacttb.Text,
                                                    PhoneContacttb.Text,
                                                    UserEnabledcb.Checked);
            int countryID = 0;
            int cityID = 0;
            int stateID = 0;

            // Both parses must succeed for billing to be saved. The city may fail to parse, and
            // cityID is then 0.
            if (int.TryParse(CountriesBillingdd.SelectedValue, out countryID)
                && int.TryParse(StatesBillingdd.SelectedValue, out stateID))
            {
                int.TryParse(CityBillingdd.SelectedValue, out cityID);

                GarlaRix.AdminUsers.UpdateBillingInformation(userID,
                                                                  AddressBillingtb.Text,
                                                                  FullNameBillingtb.Text,
                                                                  countryID,
                                                                  stateID,
                                                                  cityID,
                                                                  OtherCityBillingtb.Text,
                                                                  ZipCodeBillingtb.Text);
            }



            // With shipping the same as billing, the billing inputs are copied to shipping along
            // with the IDs parsed above. When billing parsing failed, those IDs are what TryParse
            // left: a valid country 5 with an unparsed state sends 5 and 0.
            if (ShippingSameAsBilling.Checked)
            {
                GarlaRix.AdminUsers.UpdateShippingInformation(userID,
                                                                  AddressBillingtb.Text,
                                                                  FullNameBillingtb.Text,
                                                                  countryID,
                                                                  stateID,
                                                                  cityID,
                                                                  OtherCityBillingtb.Text,
                                                                  ZipCodeBillingtb.Text);
            }
            else
            {
                // Otherwise the shipping lists are parsed into the same variables, replacing the
                // billing IDs; shipping is not saved when its country or state fails to parse.
                if (int.TryParse(CountriesShippingdd.SelectedValue, out countryID)
                && int.TryParse(StatesShippingdd.SelectedValue, out stateID))
                {
                    cityID = 0;
                    int.TryParse(CitiesShippingdd.SelectedValue, out cityID);

                    GarlaRix.AdminUsers.UpdateShippingInformation(userID,
                                                                      AddressShippingtb.Text,
                                                                      FullNameShippingtb.Text,
                                                                      countryID,
                                                                      stateID,
                                                                      cityID,
                                                                      OtherCityShippingtb.Text,
                                                                      ZipCodeShippingtb.Text);
                }
            }
        }
    }
}
