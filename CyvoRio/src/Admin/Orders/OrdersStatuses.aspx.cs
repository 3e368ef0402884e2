/*
 * Holds two admin pages that change data through SqlDataSource controls. OrdersStatuses adds an
 * order status by copying the two text boxes into the insert parameters, then calling Insert.
 * IncompleteOrders shows orders in an editable grid. When a row is bound in edit mode, its two
 * dropdowns are set to the row's stored state and status. When that row is saved, the chosen
 * values and the row's OrderID are copied into the update parameters.
 */
namespace CyvoRio.Admin.Orders
{
    #region Using Derectives

    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    #endregion

    public class OrdersStatuses : System.Web.UI.Page
    {
        protected GridView OrdersStatusesGW;
        protected SqlDataSource OrdersStatusesDS;
        protected TextBox StatusNametb;
        protected RequiredFieldValidator StatusNametbValidator;
        protected TextBox StatusDesctb;
        protected RequiredFieldValidator StatusDesctbValidator;
        protected Button AddNewStatusbtn;

        public Master Master
        {
            get { return (Master)base.Master; }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Master.CheckLogedIn();
            this.Master.SetSectionName("Orders Statuses");

        }

        protected void AddNewStatusbtn_Click(object sender, EventArgs e)
        {
            // Each box's text is copied into its parameter before the box is cleared; clearing
            // first would insert empty strings. Insert then runs the data source's insert command
            // with these defaults.
            OrdersStatusesDS.InsertParameters["OrderStatusName"].DefaultValue = StatusNametb.Text;
            StatusNametb.Text = "";
            OrdersStatusesDS.InsertParameters["OrderStatusDetails"].DefaultValue = StatusDesctb.Text;
            StatusDesctb.Text = "";
            OrdersStatusesDS.Insert();
        }
    }

    public class IncompleteOrders : System.Web.UI.Page
    {
        protected GridView OrdersGW;
        protected SqlDataSource OrdersDS;

        public Master Master
        {
            get { return (Master)base.Master; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            this.Master.CheckLogedIn();
            this.Master.SetSectionName("Incomplete Orders");
        }

        protected void OrdersGW_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // An edit row on an alternating line carries both the Alternate and Edit flags, so
            // comparing only with Edit would miss every second row.
            if (e.Row.RowState == DataControlRowState.Edit ||
                e.Row.RowState == (DataControlRowState.Alternate | DataControlRowState.Edit))
            {
                DropDownList ddlCY =
                    (DropDownList)e.Row.FindControl("OrderStateDD");
                if (ddlCY != null)
                {
                    // Get the value from database in the current row
                    string _Orders =
                        DataBinder.Eval(e.Row.DataItem, "OrderState").ToString();

                    // Loop through all the items in the DropDownList DataSource
                    // and select the item that the value is equal to the value from database
                    foreach (ListItem item in ddlCY.Items)
                    {
                        // Every item's Selected flag is set, so only the item whose value text
                        // equals the stored value stays selected; if none matches, none is marked.
                        if (item.Value == _Orders)
                        {
                            item.Selected = true;
                        }
                        else
                        {
                            item.Selected = false;
                        }
                    }
                }

                // Same matching for the status dropdown, against the row's OrderStatusID.
                DropDownList ddlS =
                (DropDownList)e.Row.FindControl("OrderStatusDD");
                if (ddlS != null)
                {
                    // Get the value from database in the current row

                    string _Orders = DataBinder.Eval(e.Row.DataItem, "OrderStatusID").ToString();
                    
                    // Loop through all the items in the DropDownList DataSource
                    // and select the item that the value is equal to the value from database
                    foreach (ListItem item in ddlS.Items)
                    {
                        if (item.Value == _Orders)
                        {
                            item.Selected = true;
                        }
                        else
                        {
                            item.Selected = false;
                        }
                    }
                }

            }

        }

        /// <summary>
        /// The edit row must still hold both dropdowns; otherwise the casts give null and reading
        /// SelectedValue throws. Their values become the update parameters' defaults. e.Keys
        /// supplies OrderID only when OrderID is among the grid's DataKeyNames.
        /// </summary>
        protected void OrdersGW_RowUpdating(object sender, GridViewUpdateEventArgs e)
        {


            GridViewRow row = OrdersGW.Rows[e.RowIndex];

            DropDownList ddlCY = (DropDownList)row.FindControl("OrderStateDD");

            DropDownList ddlS = (DropDownList)row.FindControl("OrderStatusDD");
            
            OrdersDS.UpdateParameters["OrderStatusID"].DefaultValue = ddlS.SelectedValue;
            
            OrdersDS.UpdateParameters["OrderState"].DefaultValue = ddlCY.SelectedValue;

            OrdersDS.UpdateParameters["OrderID"].DefaultValue = e.Keys["OrderID"].ToString();
        }
    }
}
