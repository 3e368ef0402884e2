/*
 * Shows one tax line: the owner sets TaxName and TaxValue before the control loads, and Page_Load
 * copies them into the two labels on every request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GarlaRix;

namespace CyvoRio.Admin.Controls.Orders
{
	public partial class FinalTaxes : System.Web.UI.UserControl
	{

		string taxName;
		string taxValue;

		protected void Page_Load(object sender, EventArgs e)
		{

			TaxNamelbl.Text = taxName;

			TaxValuelbl.Text = taxValue;
		}



		public string TaxName
		{
			set
			{
				taxName = value;
			}
		}
		public string TaxValue
		{
			set
			{
				taxValue = value;
			}
		}

	}
}
