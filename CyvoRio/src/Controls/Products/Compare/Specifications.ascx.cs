/*
 * Builds the specification section of a product comparison table as one HTML string. For each
 * distinct SpecCatID in the category specs it writes a header row, then one row per specification
 * of that category with a value cell for each product ID. A specification row is kept only if at
 * least one product has a value for it. All four inputs must be set before Page_Load, which counts
 * ProductsData rows to size the header span.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ASPMAssBase.DataTableTools;
using System.Collections.Generic;
using System.Text;

namespace CyvoRio.Controls.Products.Compare {
    public class Specifications : System.Web.UI.UserControl {
		protected List<string> _productIDs = new List<string>();
		private DataTable _productsSpecs;
		private DataTable _categSpecs;
		private DataTable _productsData;

		/// <summary>
		/// Number of compared products, taken from the ProductsData row count rather than from
		/// ProductIDs.
		/// </summary>
		private int idsCount = 0;

        protected void Page_Load(object sender, EventArgs e) {
			idsCount = _productsData.Rows.Count;
            ShowVariants();
        }

		public DataTable ProductsSpecs {
			set {
				_productsSpecs = value;
			}
		}

		public DataTable CategSpecs {
			set {
				_categSpecs = value;
			}
		}

		public List<string> ProductIDs {
			get {
				return _productIDs;
			}
			set {
				_productIDs = value;
			}
		}

		public DataTable ProductsData {
			set {
				_productsData = value;
			}
		}

        public void ShowVariants() {
            DataRow[] specsRows = null;
            StringBuilder temp = new StringBuilder();
            StringBuilder lineData = new StringBuilder();

            var catIdsDb = new DataSetHelper();
            // Yields one row per distinct SpecCatID in _categSpecs, used to group the output by
            // category.
            DataTable distCatIds = catIdsDb.SelectDistinct("specCategsIDs", _categSpecs, "SpecCatID");

            string catName;
			bool hasAtleastOneValue = false;
			foreach (DataRow rowCat in distCatIds.Rows) {
                // The category name comes from the first spec row carrying that SpecCatID.
                catName = _categSpecs.Select("SpecCatID=" + rowCat["SpecCatID"].ToString())[0]["SpecCatName"].ToString();
                // The header spans twice the product count plus three, e.g. 3 products give
                // colspan 9.
                temp.AppendFormat("<tr bgcolor=\"#D9DFEB\"><td colspan=\"{0}\"><strong>{1}</strong></td></tr>", (idsCount * 2 + 3).ToString(), HttpUtility.HtmlEncode(catName));

                foreach (DataRow row in _categSpecs.Select("SpecCatID=" + rowCat["SpecCatID"].ToString())) {
					hasAtleastOneValue = false;
					// lineData is reused for every spec row, so it is emptied first.
					lineData.Remove(0, lineData.Length);
					lineData.Append("<tr>");

					lineData.AppendFormat("<td><i>{0}</i></td>", HttpUtility.HtmlEncode(row["SpecName"].ToString()));

					foreach (string id in _productIDs) {
						int productID;
						// An ID that is not an integer gets an empty match and so a blank cell,
						// and it never enters the filter text.
						if (int.TryParse(id, out productID)) {
							specsRows = _productsSpecs.Select(string.Format("ProductID = {0} AND SpecID = {1}", productID, row["SpecID"].ToString()));
						} else {
							specsRows = new DataRow[0];
						}

						lineData.Append("<td width=\"10\" bgcolor=\"#E9ECF3\" >&nbsp;</td>");
						if (specsRows.Length > 0) {
							// When a product has several matching rows, only the first one's
							// SpecValue is shown.
							lineData.AppendFormat( "<td>{0}</td>", HttpUtility.HtmlEncode(specsRows[0]["SpecValue"].ToString()) );
							hasAtleastOneValue = true;
						} else {
							lineData.Append("<td>&nbsp;</td>");
						}
					}

					lineData.Append("<td>&nbsp;</td>");
					
					lineData.Append("</tr>");

					// Rows where every product cell is blank are dropped, e.g. a specification
					// none of the compared products has.
					if (hasAtleastOneValue) {
						temp.Append(lineData);
					}
				}
			}

            // The whole fragment is added as one literal control after this control's existing
            // children.
            this.Controls.Add(new LiteralControl(temp.ToString()));
		}
	}
}
