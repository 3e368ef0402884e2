/*
 * Lists new orders in an editable grid and lets an administrator change each order's state and
 * status through two drop-down lists. When a row is bound in edit mode, both lists are preset to
 * the row's stored values. When the row is saved, the chosen values and the row's OrderID key are
 * copied into the update parameters of OrdersDS before the data source runs its update.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CyvoRio.Admin.Orders
{
    public class NewOrders : System.Web.UI.Page
    {
        protected GridView OrdersGW;
        protected SqlDataSource OrdersDS;

        public new Master Master
        {
            get { return (Master)base.Master; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Master.CheckLogedIn();
            Master.SetSectionName("New Orders");
        }

        protected void OrdersGW_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Alternating rows in edit mode carry both the Edit and the Alternate flags, so both
            // combinations are tested.
            if (e.Row.RowState == DataControlRowState.Edit || e.Row.RowState == (DataControlRowState.Edit | DataControlRowState.Alternate))
            {
                DropDownList OrderStateDropDownList = (DropDownList)e.Row.FindControl("OrderStateDD");
                // FindControl returns null when the row's template has no such control, and the
                // list is then left alone.
                if (OrderStateDropDownList != null)
                {
                    string orderstate = DataBinder.Eval(e.Row.DataItem, "OrderState").ToString();
                    // Only the item whose value equals the stored state is selected and every
                    // other item is cleared, so the list opens on the current value.
                    foreach (ListItem item in OrderStateDropDownList.Items)
                    {
                        if (item.Value == orderstate)
                        {
                            item.Selected = true;
                        }
                        else
                        {
                            item.Selected = false;
                        }
                    }
                }

                DropDownList OrderStatusDropDownList = (DropDownList)e.Row.FindControl("OrderStatusDD");
                if (OrderStatusDropDownList != null)
                {
                    // The same preset is applied to the status list, using OrderStatusID as the
                    // stored value.
                    string orderstatusid = DataBinder.Eval(e.Row.DataItem, "OrderStatusID").ToString();
                    foreach (ListItem item in OrderStatusDropDownList.Items)
                    {
                        if (item.Value == orderstatusid)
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

        protected void OrdersGW_RowUpdating(object sender, GridViewUpdateEventArgs e)
        {
            GridViewRow row = OrdersGW.Rows[e.RowIndex];
            DropDownList OrderStateDropDownList = (DropDownList)row.FindControl("OrderStateDD");
            DropDownList OrderStatusDropDownList = (DropDownList)row.FindControl("OrderStatusDD");

            // Setting DefaultValue passes these values to the update command for this row.
            // e.Keys["OrderID"] depends on OrderID being one of the grid's data keys.
            OrdersDS.UpdateParameters["OrderStatusID"].DefaultValue = OrderStatusDropDownList.SelectedValue;
            OrdersDS.UpdateParameters["OrderState"].DefaultValue = OrderStateDropDownList.SelectedValue;
            OrdersDS.UpdateParameters["OrderID"].DefaultValue = e.Keys["OrderID"].ToString();
        }
    }
}
