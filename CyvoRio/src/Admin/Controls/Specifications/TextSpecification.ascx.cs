/*
 * Shows one specification name with delete and rename actions. The owner sets SpecID and SpecName;
 * Edit opens the rename panel with the current name, Update saves the new name through
 * AdminSpecifications, and Cancel closes the panel.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GarlaRix;

namespace CyvoRio.Admin.Controls.Specifications
{
	public partial class TextSpecification : System.Web.UI.UserControl
	{
		int specID;
		string specName;

		protected void Page_Load(object sender, EventArgs e)
		{
			SpecNameLabel.Text = specName;		
		}

		public int SpecID
		{
			get
			{
				return specID;
			}
			set
			{
				specID = value;
			}
		}
		public string SpecName
		{
			get
			{
				return specName;
			}
			set
			{
				specName = value;
			}
		}

		protected void DeleteButton_Click(object sender, EventArgs e)
		{
			// The page opens again, so the list is read anew without the specification.
			if (AdminSpecifications.DeleteSpecification(specID)) Response.Redirect(Request.RawUrl);
		}

		protected void EditButton_Click(object sender, EventArgs e)
		{
			NewSpecName.Text = specName;
			RanameSpecPanel.Visible = true;
		}

		protected void CancelButon_Click(object sender, EventArgs e)
		{
			RanameSpecPanel.Visible = false;
		}

		protected void UpdateButton_Click(object sender, EventArgs e)
		{
			// This local hides the field of the same name, so the field keeps the old name after a
			// rename.
			string specName = NewSpecName.Text;

			bool res=AdminSpecifications.UpdateSpecification(specID, specName);
			// The panel closes only when the update reports success, but the label shows the typed
			// name either way.
			if (res) RanameSpecPanel.Visible = false;

			SpecNameLabel.Text = specName;
		}
	}
}
