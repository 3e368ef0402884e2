/*
 * Lists the specifications of one specification category for one product. The owner sets
 * SpecCatID, SpecCatName and ProductID; on the first load Page_Load shows the name, and
 * PopulateWithSepcifications fetches the rows and adds one child control per row, with the control
 * kind picked by SpecType. Each child gets its row, the product ID and an ID built from the spec
 * ID.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GarlaRix;
using System.Data;

namespace CyvoRio.Admin.Controls.Products.Specifications
{
	public partial class CategorySpecifications : System.Web.UI.UserControl
	{
		int specCatID;
		string specCatName;
		int productID;

		protected void Page_Load(object sender, EventArgs e)
		{
			if (!IsPostBack)
			{
				CategoryNamelbl.Text = specCatName;

				PopulateWithSepcifications();
			}
			
		}

		public int SpecCatID
		{
			get
			{
				return specCatID;
			}
			set
			{
				specCatID = value;
			}
		}
		public string SpecCatName
		{
			get
			{
				return specCatName;
			}
			set
			{
				specCatName = value;
			}
		}
		public int ProductID
		{
			get
			{
				return productID;
			}
			set
			{
				productID = value;
			}
		}

		private void PopulateWithSepcifications() {

			// Rows come from AdminSpecifications for this category and product, and the panel is
			// cleared first so a second call does not add a second set of children.
			DataTable productSpecificationsTbl = AdminSpecifications.GetProductSpecificationsByCatSpec(specCatID, productID);
			SpecificationsPanel.Controls.Clear();

			int specType;
			foreach (DataRow specRow in productSpecificationsTbl.Rows)
			{

				// SpecType is parsed from its text form, and a row whose type matches none of the
				// three constants adds no control.
				specType = int.Parse(specRow["SpecType"].ToString());

				if (specType == GarlaRix.AdminSpecifications.textSpecType)
				{
					AddTextControl(specRow);
				}
				else if (specType == GarlaRix.AdminSpecifications.checkboxSpecType)
				{
					AddCheckBoxControl(specRow);
				}
				else if (specType == GarlaRix.AdminSpecifications.selectSpecType)
				{
					AddSelectBoxControl(specRow);
				}
			}

		}
		private void AddTextControl(DataRow Row)
		{
			TextControl textControl = (TextControl)LoadControl("TextControl.ascx");
			textControl.SpecInfo = Row;
			int specID = int.Parse(Row["SpecID"].ToString());
            textControl.ProductID = productID;
			// The ID is ProdSpecID_ plus the spec ID, so spec 42 gives ProdSpecID_42; the same
			// pattern is used for all three child kinds.
			textControl.ID = "ProdSpecID_" + specID;
			SpecificationsPanel.Controls.Add(textControl);
		}

		private void AddCheckBoxControl(DataRow Row)
		{
			CheckboxControl checkBoxControl = (CheckboxControl)LoadControl("CheckboxControl.ascx");
			checkBoxControl.SpecInfo = Row;
			int specID = int.Parse(Row["SpecID"].ToString());

			checkBoxControl.ProductID = productID;
			checkBoxControl.ID = "ProdSpecID_" + specID;
			SpecificationsPanel.Controls.Add(checkBoxControl);

		}
		private void AddSelectBoxControl(DataRow Row)
		{
			SelectControl selectBoxControl = (SelectControl)LoadControl("SelectControl.ascx");
			selectBoxControl.SpecInfo = Row;
			int specID = int.Parse(Row["SpecID"].ToString());
			selectBoxControl.ProductID = productID;
			selectBoxControl.ID = "ProdSpecID_" + specID;
			SpecificationsPanel.Controls.Add(selectBoxControl);
		}
	}
}
