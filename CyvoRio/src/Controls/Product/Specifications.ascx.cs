/*
 * Writes one product specification category as HTML table rows into SpecsPlaceHolder: a header row
 * with the category name, then one row per specification with its name and value. The host sets
 * SpecificationsRowsArr and SpecificationCatName and then calls ShowSpecifications. Page_Load is
 * empty, so nothing appears without that call.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace CyvoRio.Controls.Product
{
	public class Specifications : System.Web.UI.UserControl
	{
		protected DataRow[] _specificationsRowsArr;
		protected string _specificationCatName;
		protected PlaceHolder SpecsPlaceHolder;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

		public DataRow[] SpecificationsRowsArr {
			get {
				return _specificationsRowsArr;
			} set {
				_specificationsRowsArr = value;
			} 
		}

		public string SpecificationCatName {
			set {
				_specificationCatName = value;
			}
		}

		/// <summary>
		/// Names and values pass through HtmlEncode before being joined into markup, and each row
		/// needs SpecName and SpecValue columns. An empty array shows only the header row, while a
		/// null one throws in the loop.
		/// </summary>
		public void ShowSpecifications() {
			SpecsPlaceHolder.Controls.Add(new LiteralControl("<tr><td height=\"5\"></td></tr><tr><td><table cellpadding=\"0\" cellspacing=\"0\" class=\"caset_alb2\" align=\"center\" width=\"590\">"));
			SpecsPlaceHolder.Controls.Add(new LiteralControl("<tr><td align=\"left\" style=\"padding-left:5px\" class=\"albastru12\" bgcolor=\"#C2DFFC\" width=\"590\" height=\"24\" colspan=\"2\">" + HttpUtility.HtmlEncode(_specificationCatName) + "</td></tr>"));
		
			foreach(DataRow d in _specificationsRowsArr) {
				SpecsPlaceHolder.Controls.Add(new LiteralControl("<tr><td width=\"240\" height=\"18\" align=\"left\" class=\"caset_susdr_alb\" style=\"padding-left:5px\">" + HttpUtility.HtmlEncode(d["SpecName"].ToString()) + "</td><td align=\"left\" class=\"caset_sus_alb\" style=\"padding-left:5px\">" + HttpUtility.HtmlEncode(d["SpecValue"].ToString()) + "</td></tr>"));
			}
			
			SpecsPlaceHolder.Controls.Add(new LiteralControl("</table></tr></td>"));
		}
	}
}
