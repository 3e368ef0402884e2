/*
 * Shows and saves a signed-in user's contact, billing and shipping details, plus extra per-user
 * fields that are added as user controls. Page_Load sends a request to the login page unless the
 * session holds LogedIn equal to "Yes" and a numeric UserID. On the first load only, GetUserData
 * fills the text boxes and cascading drop-downs, and the three option methods add field controls
 * to the contact, billing and shipping placeholders, which they identify by the location codes 1,
 * 2 and 3. Updatebtn_Click writes all three sections back, and
 * ShippingSameAsBilling_CheckedChanged saves the same-as-billing flag as soon as the box changes.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ASPMassFrontend;
using ASPMAssBase;
using CyvoRio.Controls.Users.Addresses;

namespace CyvoRio.Users
{
    public partial class AccountInfo : System.Web.UI.Page
    {
        /// <summary>
        /// Set by the TryParse in the security check; it stays 0 until that check runs.
        /// </summary>
        protected int _userID;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Security Check
            if (Session["LogedIn"] == null || Session["LogedIn"].ToString() != "Yes" || Session["UserID"] == null 
                || !int.TryParse(Session["UserID"].ToString(), out _userID))
            {
                // Response.Redirect(url) ends the response, so the rest of Page_Load does not run
                // for requests that fail the check.
                Response.Redirect(this.Page.ResolveUrl("~/Users/Login.aspx"));
            }
            // End
            this.Title = "Account info";
            
            // Fields are filled only on the first load, so postbacks keep what the user typed. The
            // dynamic field controls are also added only here.
            if (!IsPostBack)
            {
                GetUserData();
            }
            // Sends two title/URL pairs to the master's AddToRoot on every request; the current
            // page gets an empty URL.
            Master.AddToRoot("User Account", "/Users/Default.aspx");
            Master.AddToRoot("Account Info", "");
        }

        /// <summary>
        /// Returns the ID parsed in Page_Load, or 0 before that runs.
        /// </summary>
        public int UserID
        {
            get
            {
                return _userID;
            }
        }

        #region User Data
        private void GetUserData()
        {
            // Expects at least one user row and reads only the first; the billing and shipping
            // tables below are read the same way.
            DataRow userData = ASPMassFrontend.Users.GetUserData(_userID).Rows[0];
            FullNameContacttb.Text = userData["FullName"].ToString();
            EmailContacttb.Text = userData["Email"].ToString();
            PhoneContacttb.Text = userData["Phone"].ToString();

            DataTable userBilling = ASPMassFrontend.Users.GetUserBilling(_userID);
            DataRow userBillingRow = userBilling.Rows[0];
            FullNameBillingtb.Text = userBillingRow["FullName"].ToString();
            AddressBillingtb.Text = userBillingRow["Address"].ToString();
            OtherCityBillingtb.Text = userBillingRow["OtherCity"].ToString();
            ZipCodeBillingtb.Text = userBillingRow["ZipCode"].ToString();

            // Selection is set on the CascadingDropDown extenders by value string, not on the
            // DropDownLists themselves.
            CountriesBillingccdd.SelectedValue = userBillingRow["CountryID"].ToString();
            StatesBillingccdd.SelectedValue = userBillingRow["StateID"].ToString();
            // A city ID is selected only when OtherCity is empty; a city name typed as text takes
            // the place of the drop-down choice.
            if (userBillingRow["OtherCity"].ToString().Length == 0)
            {
                CityBillingccdd.SelectedValue = userBillingRow["CityID"].ToString();
            }
            

            DataTable userShipping = ASPMassFrontend.Users.GetUserShipping(_userID);
            DataRow userShippingRow = userShipping.Rows[0];
            FullNameShippingtb.Text = userShippingRow["FullName"].ToString();
            AddressShippingtb.Text = userShippingRow["Address"].ToString();
            OtherCityShippingtb.Text = userShippingRow["OtherCity"].ToString();
            ZipCodeShippingtb.Text = userShippingRow["ZipCode"].ToString();

            CountriesShippingccdd.SelectedValue = userShippingRow["CountryID"].ToString();
            StatesShippingccdd.SelectedValue = userShippingRow["StateID"].ToString();
            if (userShippingRow["OtherCity"].ToString().Length == 0)
            {
                CitiesShippingccdd.SelectedValue = userShippingRow["CityID"].ToString();
            }

            // Order matters: GetUserOptions clears all three placeholders, so it must run before
            // the billing and shipping adders or their controls would be removed.
            GetUserOptions();
            GetUserBillingOptions();
            GetUserShippingOptions();

            // The flag is compared with the string "True", which is what a boolean column value
            // gives from ToString.
            if (userData["SameAsBilling"].ToString() == "True")
            {
                ShippingSameAsBilling.Checked = true;
                ShowShippingPanel.Visible = false;
            }
        }

        private void GetUserOptions()
        {
            // Clears the billing and shipping panels too, not just the contact panel, so any
            // rebuild has to run all three option methods again.
            ContactInformationPanel.Controls.Clear();
            BillingPanel.Controls.Clear();
            ShippingPanel.Controls.Clear();

            DataTable userOptions = ASPMassFrontend.Users.GetUserOptions(_userID);
            foreach (DataRow row in userOptions.Rows)
            {
                // FieldType codes: "1" adds a text box, "2" a check box and "3" a select box; any
                // other code adds nothing.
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

        private void GetUserBillingOptions()
        {
            // Does not clear BillingPanel itself; it relies on GetUserOptions having cleared it
            // first.
            DataTable userOptions = ASPMassFrontend.Users.GetUserBillingOptions(_userID);
            foreach (DataRow row in userOptions.Rows)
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

        private void GetUserShippingOptions()
        {
            // Like the billing loop, it relies on GetUserOptions to clear ShippingPanel first.
            DataTable userOptions = ASPMassFrontend.Users.GetUserShippingOptions(_userID);
            foreach (DataRow row in userOptions.Rows)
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

        private void AddTextBoxField(DataRow row, int location)
        {
            Controls.Users.Addresses.TextField _txtField = (Controls.Users.Addresses.TextField)this.Page.LoadControl("~/Controls/Users/Addresses/TextField.ascx");
            // The ID joins the location and FieldID, for example UserFieldUC_2_15 for field 15 in
            // billing, so one field can appear in several sections without an ID clash.
            _txtField.ID = "UserFieldUC_" + location + "_" + row["FieldID"].ToString();
            _txtField.FieldRow = row;
            _txtField.FieldLocation = location;
            // Location 1 is contact, 2 is billing and 3 is shipping; for any other value the
            // control is created but never added to the page.
            switch (location)
            {
                case 1: ContactInformationPanel.Controls.Add(_txtField); break;
                case 2: BillingPanel.Controls.Add(_txtField); break;
                case 3: ShippingPanel.Controls.Add(_txtField); break;
            }
        }

        private void AddSelectBox(DataRow row, int location)
        {
            // Follows the same ID and placement pattern as AddTextBoxField, using the select-box
            // user control.
            Controls.Users.Addresses.SelectBox _ddField = (Controls.Users.Addresses.SelectBox)this.Page.LoadControl("~/Controls/Users/Addresses/SelectBox.ascx");
            _ddField.ID = "UserFieldUC_" + location + "_" + row["FieldID"].ToString();
            _ddField.FieldRow = row;
            _ddField.FieldLocation = location;
            switch (location)
            {
                case 1: ContactInformationPanel.Controls.Add(_ddField); break;
                case 2: BillingPanel.Controls.Add(_ddField); break;
                case 3: ShippingPanel.Controls.Add(_ddField); break;
            }
        }

        private void CheckBoxField(DataRow row, int location)
        {
            // Follows the same ID and placement pattern, using the check-box user control.
            CyvoRio.Controls.Users.Addresses.CheckBoxField _ddField = 
                (Controls.Users.Addresses.CheckBoxField)this.Page.LoadControl("~/Controls/Users/Addresses/CheckBoxField.ascx");
            _ddField.ID = "UserFieldUC_" + location + "_" + row["FieldID"].ToString();
            _ddField.FieldRow = row;
            _ddField.FieldLocation = location;
            switch (location)
            {
                case 1: ContactInformationPanel.Controls.Add(_ddField); break;
                case 2: BillingPanel.Controls.Add(_ddField); break;
                case 3: ShippingPanel.Controls.Add(_ddField); break;
            }
        }
        #endregion

        protected void ShippingSameAsBilling_CheckedChanged(object sender, EventArgs e)
        {
            // Persists the flag on change, apart from Updatebtn_Click, and then shows or hides the
            // shipping block to match.
            ASPMassFrontend.Users.SetSameAsBilling(_userID, ShippingSameAsBilling.Checked);

            if (ShippingSameAsBilling.Checked)
                ShowShippingPanel.Visible = false;
            else ShowShippingPanel.Visible = true;
        }

        protected void Updatebtn_Click(object sender, EventArgs e)
        {
            // Contact details are saved on every click; the last argument is a fixed true.
            ASPMassFrontend.Users.UpdateContactInformation(_userID, FullNameContacttb.Text, PhoneContacttb.Text, true);
            int countryID = 0, cityID = 0, stateID=0;
            // Billing is saved only when both the country and the state values parse as integers;
            // a city value that is not numeric leaves cityID at 0.
            if (int.TryParse(CountriesBillingdd.SelectedValue, out countryID) && int.TryParse(StatesBillingdd.SelectedValue, out stateID))
            {
                int.TryParse(CityBillingdd.SelectedValue, out cityID);
                ASPMassFrontend.Users.UpdateBillingInformation(_userID, AddressBillingtb.Text, FullNameBillingtb.Text, countryID, stateID,
                                cityID, OtherCityBillingtb.Text, ZipCodeBillingtb.Text);
            }

            if (ShippingSameAsBilling.Checked)
            {
                // Copies the billing text and reuses the countryID, stateID and cityID left by the
                // billing parse above.
                ASPMassFrontend.Users.UpdateShippingInformation(_userID, AddressBillingtb.Text, FullNameBillingtb.Text, countryID, stateID,
                                cityID, OtherCityBillingtb.Text, ZipCodeBillingtb.Text);
            }
            else
            {
                // Shipping is saved only when its own country and state values parse as integers.
                if (int.TryParse(CountriesShippingdd.SelectedValue, out countryID) && int.TryParse(StatesShippingdd.SelectedValue, out stateID))
                {
                    cityID = 0;
                    int.TryParse(CitiesShippingdd.SelectedValue, out cityID);
                    ASPMassFrontend.Users.UpdateShippingInformation(_userID, AddressShippingtb.Text, FullNameShippingtb.Text, countryID, stateID,
                                    cityID, OtherCityShippingtb.Text, ZipCodeShippingtb.Text);
                }
            }
        }
        #region Master
        /// <summary>
        /// Returns the page's master cast to Users, so AddToRoot can be called; the cast throws
        /// under any other master.
        /// </summary>
        public Users Master
        {
            get
            {
                return (Users)base.Master;
            }
        }
        #endregion
    }
}
