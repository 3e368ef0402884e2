/*
 * Adds one comparison table row of product short descriptions. The owner sets ProductsData before
 * the load; ShowDescription then writes a heading cell, a spacer and a description cell for each
 * product, and a closing empty cell, all as one literal control.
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
using System.Text;
using GarlaRix;

namespace CyvoRio.Controls.Products.Compare
{
	public partial class Description : System.Web.UI.UserControl
	{
		int idsCount = 0;
		DataTable _productsData;
		protected void Page_Load(object sender, EventArgs e)
		{
		   
			idsCount = _productsData.Rows.Count;
			ShowDescription();
		}

		public DataTable ProductsData
		{
			set
			{
				_productsData = value;
			}
		}

		public void ShowDescription()
		{
			StringBuilder str = new StringBuilder();

			str.Append("<tr>");
			str.Append("<td><strong>Descriptions</strong></td>");
			foreach(DataRow row in _productsData.Rows)
			{
				str.Append("<td width=\"10\" bgcolor=\"#E9ECF3\" >&nbsp;</td>");
				// With two products the row has 1 + 2×2 + 1 = 6 cells.
				str.AppendFormat("<td align=\"left\"  width=\"200\">{0}</td>",row["ProductSmallDescription"].ToString());
			}
						
			str.Append("<td>&nbsp;</td>");
			str.Append("</tr>");

			Controls.Add(new LiteralControl(str.ToString()));
		}
	}
}
