/*
 * Admin order list where OrdersGW edits rows through OrdersDS. RowDataBound preselects the current
 * state and status in the edited row's two drop-down lists. RowUpdating copies the chosen values
 * and the row's OrderID key into OrdersDS's update parameters, so the data source's update uses
 * them.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using GarlaRix;
using ASPMassFrontend;
using ASPMassPayment;
using ASPMAssBase;

namespace CyvoRio.Admin.Orders
{
    /// <summary>
    /// Summary description for Orders
    /// </summary>
    public class Orders : System.Web.UI.Page
    {
        protected GridView OrdersGW;
        protected SqlDataSource OrdersDS;

        public Master Master
        {
            get { return (Master)Page.Master; }
        }
 
		protected void Page_Load(object sender, System.EventArgs e)
        {
            // check user logged in
            Master.CheckLogedIn();
            Master.SetSectionName("Orders");
		}

        protected void OrdersGW_RowUpdating(object sender, GridViewUpdateEventArgs e)
        {
            // e.RowIndex points at the row in edit mode, whose template holds the two drop-down
            // lists.
            GridViewRow row = OrdersGW.Rows[e.RowIndex];
            DropDownList DDstate = (DropDownList)row.FindControl("OrderStateDD");
            DropDownList DDstatus = (DropDownList)row.FindControl("OrderStatusDD");
            //set the parameters
            OrdersDS.UpdateParameters["OrderStatusID"].DefaultValue = DDstatus.SelectedValue;
            OrdersDS.UpdateParameters["OrderState"].DefaultValue = DDstate.SelectedValue;
            // e.Keys holds the grid's DataKeyNames values, so OrderID must be listed there.
            OrdersDS.UpdateParameters["OrderID"].DefaultValue = e.Keys["OrderID"].ToString();
        }

        protected void OrdersGW_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // RowState is a flag set, and an edited alternating row reports Alternate|Edit.
            // Editing the second row would be missed by a plain == Edit test, which is why both
            // values are checked.
            if (e.Row.RowState == DataControlRowState.Edit ||
                e.Row.RowState == (DataControlRowState.Alternate |
                                   DataControlRowState.Edit))
            {
                DropDownList ddlState = (DropDownList)e.Row.FindControl("OrderStateDD");
                if (ddlState != null)
                {
                    // Assume this returns the value to select
                    string selected = DataBinder.Eval(e.Row.DataItem, "OrderState").ToString();

                    // Select the right item from the list
                    foreach (ListItem item in ddlState.Items)
                    {
                        // Every item's Selected is set explicitly, so an earlier selection is
                        // cleared. If no value matches, no item is marked.
                        if (item.Value == selected )
                        {
                            item.Selected = true;
                        }
                        else
                        {
                            item.Selected = false;
                        }
                    }
                }
                DropDownList ddlStatus = (DropDownList)e.Row.FindControl("OrderStatusDD");
                if (ddlStatus != null)
                {
                    // Assume this returns the value to select
                    string selected = DataBinder.Eval(e.Row.DataItem, "OrderStatusID").ToString();

                    // Select the right item from the list
                    foreach (ListItem item in ddlStatus.Items)
                    {
                        if (item.Value == selected)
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
	}
}
