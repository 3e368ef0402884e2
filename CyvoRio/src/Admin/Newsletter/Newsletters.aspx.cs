/*
 * Lists newsletters in a grid and queues them for sending. RowDataBound shows Submit and Edit on
 * unsent rows and Resubmit and Log on sent ones; both send handlers find their row from the
 * clicked button, look up the newsletter by the row's data key, send it to its stored groups,
 * rebind the grid and post a message through the master page.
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
using ASPMassNewsletter;

namespace CyvoRio.Admin.Newsletter
{
	public partial class Newsletters : System.Web.UI.Page
	{
		/// <summary>
		/// Gets the master.
		/// </summary>
		/// <value>The master.</value>
		public new Master Master
		{
            get { return (Master)base.Master; }
		}

		protected void Page_Load(object sender, EventArgs e)
		{
			this.Master.CheckLogedIn();
			this.Master.SetSectionName("Newsletter");


		}
		protected void Resubmitlkb_Click(object sender, EventArgs e)
		{
			LinkButton btn = (LinkButton)sender;
			// The button sits in a cell inside the row, so two Parent steps reach the GridViewRow;
			// placing the button in another container would make this cast fail.
			GridViewRow gridRow = (GridViewRow)btn.Parent.Parent;
			
			// The grid's first data key must hold an int, or this cast throws.
			int newsletterID = (int)NewslettersGW.DataKeys[gridRow.RowIndex].Value;
			
			// Resubmit to the queue
			DataRow newsRow = ASPMassNewsletter.Newsletter.GetNewsletter(newsletterID);
			string groups;
			// A blank or whitespace-only Groups value is sent as 0; otherwise the stored text,
			// such as 3,7, is passed on unchanged.
			if (newsRow["Groups"].ToString().Trim().Length > 0)
			{
				groups = newsRow["Groups"].ToString();
			}
			else
			{
				groups = "0";
			}


			ASPMassNewsletter.Newsletter.SendNewsletter(newsletterID, groups);
			
			// Rebind
			NewslettersGW.DataBind();
			
			// Update message
			this.Master.AddMessage("Newsletter has been processed, email are going to be sent after the StartDate.");

		}
		protected void Submitbtn_Click(object sender, EventArgs e)
		{
			LinkButton btn = (LinkButton)sender;
			GridViewRow gridRow = (GridViewRow)btn.Parent.Parent;
			
			int newsletterID = (int)NewslettersGW.DataKeys[gridRow.RowIndex].Value;
			
			// Send to the queue
			DataRow newsRow = ASPMassNewsletter.Newsletter.GetNewsletter(newsletterID);
			string groups;
			
			// Same rule as the resend handler: blank Groups becomes 0.
			if (newsRow["Groups"].ToString().Trim().Length > 0)
			{
				groups = newsRow["Groups"].ToString();
			}
			else
			{
				groups = "0";
			}
		 

			ASPMassNewsletter.Newsletter.SendNewsletter(newsletterID, groups);
			
			// Rebind
			NewslettersGW.DataBind();
			
			// Update message
			this.Master.AddMessage("Newsletter has been processed, email are going to be sent after the StartDate.");
		}


		protected void Resubmitlkb_DataBinding(object sender, EventArgs e)
		{
			LinkButton btn = (LinkButton)sender;

			GridViewRow gridRow = (GridViewRow)btn.Parent.Parent;


		}
		protected void NewslettersGW_RowDataBound(object sender, GridViewRowEventArgs e)
		{
			if ( e.Row.RowType == DataControlRowType.DataRow ) {
				LinkButton btn = (LinkButton)e.Row.FindControl("Submitbtn");
				LinkButton resBtn = (LinkButton)e.Row.FindControl("Resubmitlkb");

				HyperLink EditLink = (HyperLink)e.Row.FindControl("EditLink");
				HyperLink logLink = (HyperLink)e.Row.FindControl("LogLink");


				// IsSent is compared as text, so only a value whose string form is True counts as
				// sent; any other value gets the unsent set of links.
				if (DataBinder.Eval(e.Row.DataItem, "IsSent").ToString() == "True")
				{
					btn.Visible = false;
					resBtn.Visible = true;

					EditLink.Visible = false;
					logLink.Visible = true;
				}
				else
				{
					btn.Visible = true;
					resBtn.Visible = false;

					EditLink.Visible = true;
					logLink.Visible = false;
				}
			}
		}


	}
}
