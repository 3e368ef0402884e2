/*
 * Renders one specification category in the admin editor. A host sets CategoryDataTable (the
 * category's specification rows) and CategoryInfo (the category row) before load. Page_Load then
 * builds one child user control per specification row, picking the text, checkbox or select
 * control by the row's SpecType. Adding a specification stores it through
 * GarlaRix.AdminSpecifications.AddSpecification and appends the matching child control at once,
 * while the rename buttons show and hide an inline row and save the new name through
 * UpdateSpecificationsCategory. specCategoryID is filled during load, and the click handlers read
 * it, since postback events run after Page_Load.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace CyvoRio.Admin.Controls.Specifications
{
	public class SpecificationCategory : System.Web.UI.UserControl
	{
		protected Table CategoryTable;
		protected Label CategoryNameLabel;
		protected LinkButton RenameCatButton;
		protected HtmlTableRow RenameCatPanel;
		protected TextBox NewCategoryName;
		protected LinkButton UpdateNewName;
		protected LinkButton CancelUpdate;
		protected Panel SpecsPanel;
		protected TextBox NewSpecName;
		protected DropDownList NewSpecType;
		protected Button AddSpec;
		/// <summary>
		/// Rows of this category's specifications; each row needs SpecID, SpecType and SpecName
		/// columns.
		/// </summary>
		private DataTable categoryDataTable;
		/// <summary>
		/// Row describing the category itself, read for SpecCatName and SpecCatID.
		/// </summary>
		private DataRow categoryInfo;
		/// <summary>
		/// Refilled from CategoryInfo on every load, so the click handlers on a postback see the
		/// same ID.
		/// </summary>
		private int specCategoryID;		
		
        protected void Page_Load(object sender, EventArgs e)
        {
			// The child controls are rebuilt on every request, postbacks included, because
			// dynamically loaded controls are not kept by the page between requests.
			PopulateWithControls();
            CategoryNameLabel.Text = categoryInfo["SpecCatName"].ToString();
            // int.Parse throws if SpecCatID is empty or not numeric.
            specCategoryID = int.Parse(categoryInfo["SpecCatID"].ToString());
			
        }
		
		public DataTable CategoryDataTable
		{
			get { return categoryDataTable; }
			set { categoryDataTable = value; }
		}
		
		public DataRow CategoryInfo
		{
			get { return categoryInfo; }
			set { categoryInfo = value; }
		}

		/// <summary>
		/// Walks categoryDataTable in row order and adds one child control per row to SpecsPanel. A
		/// row whose SpecType matches none of the three type constants adds nothing, and an empty
		/// SpecID or SpecType makes int.Parse throw.
		/// </summary>
		private void PopulateWithControls()
		{
			int specType;
			int specID;
			string specName;
			
			foreach (DataRow row in categoryDataTable.Rows)
			{
				specID = int.Parse(row["SpecID"].ToString());
				specType = int.Parse(row["SpecType"].ToString());
				specName = row["SpecName"].ToString();
				if (specType == GarlaRix.AdminSpecifications.textSpecType)
				{
					AddTextControl(SpecsPanel, specID, specName);
					continue;
				}
				if (specType == GarlaRix.AdminSpecifications.checkboxSpecType)
				{
					AddCheckBoxControl(SpecsPanel, specID, specName);
					continue;
				}
				if (specType == GarlaRix.AdminSpecifications.selectSpecType)
				{
					AddSelectBoxControl(SpecsPanel, specID, specName);
				}
			}
		}
		
		/// <summary>
		/// Loads TextSpecification.ascx, hands it the specification's ID and name, and appends it
		/// to destPanel; the two methods below do the same for the checkbox and select controls.
		/// </summary>
		private void AddTextControl(Panel destPanel, int specID, string specName)
		{
			CyvoRio.Admin.Controls.Specifications.TextSpecification ctrl;
			ctrl = (CyvoRio.Admin.Controls.Specifications.TextSpecification)LoadControl("TextSpecification.ascx");
			ctrl.SpecID = specID;
			ctrl.SpecName = specName;
			destPanel.Controls.Add(ctrl);
		}
		
		private void AddCheckBoxControl(Panel destPanel, int specID, string specName)
		{
			CyvoRio.Admin.Controls.Specifications.CheckboxSpecification ctrl;
			ctrl = (CyvoRio.Admin.Controls.Specifications.CheckboxSpecification)LoadControl("CheckboxSpecification.ascx");
			ctrl.SpecID = specID;
			ctrl.SpecName = specName;
			destPanel.Controls.Add(ctrl);
		}
		
		private void AddSelectBoxControl(Panel destPanel, int specID, string specName)
		{
			CyvoRio.Admin.Controls.Specifications.SelectBoxSpecifications ctrl;
			ctrl = (CyvoRio.Admin.Controls.Specifications.SelectBoxSpecifications)LoadControl("SelectBoxSpecifications.ascx");
			ctrl.SpecID = specID;
			ctrl.SpecName = specName;
			destPanel.Controls.Add(ctrl);
		}

		protected void AddSpec_Click(object sender, EventArgs e)
		{
			string newSpecName = NewSpecName.Text;
			int newSpecType;
			int newSpecID;
			string newSpecTypeName = NewSpecType.SelectedValue;
			// Any value other than "CheckBox" or "SelectBox", including an empty selection, falls
			// to the text type.
			switch (newSpecTypeName)
			{
				case "CheckBox":
					newSpecType = GarlaRix.AdminSpecifications.checkboxSpecType;
					break;

				case "SelectBox":
					newSpecType = GarlaRix.AdminSpecifications.selectSpecType;
					break;

				default:  //"Text"
					newSpecType = GarlaRix.AdminSpecifications.textSpecType;
					break;
			}
			
			// The ID returned by AddSpecification becomes the new child control's SpecID.
			newSpecID = GarlaRix.AdminSpecifications.AddSpecification(specCategoryID, newSpecName, newSpecType);
			
			// The new control is appended after the ones PopulateWithControls built during load,
			// so it shows at the end of the panel.
			if (newSpecType == GarlaRix.AdminSpecifications.textSpecType)
			{
				AddTextControl(SpecsPanel, newSpecID, newSpecName);
				return;
			}
			if (newSpecType == GarlaRix.AdminSpecifications.checkboxSpecType)
			{
				AddCheckBoxControl(SpecsPanel, newSpecID, newSpecName);
				return;
			}
			if (newSpecType == GarlaRix.AdminSpecifications.selectSpecType)
			{
				AddSelectBoxControl(SpecsPanel, newSpecID, newSpecName);
			}	
			
		}

		protected void RenameCatButton_Click(object sender, EventArgs e)
		{
			RenameCatPanel.Visible = true;
			// Prefills the edit box with the stored category name from CategoryInfo.
			NewCategoryName.Text = categoryInfo["SpecCatName"].ToString();
		}
		
		protected void UpdateNewName_Click(object sender, EventArgs e)
		{
			string newName = NewCategoryName.Text;
			bool updateOK = GarlaRix.AdminSpecifications.UpdateSpecificationsCategory(specCategoryID, newName);
			// When the update reports failure the edit row stays open with the typed name still in
			// it; the label shows newName either way.
			if (updateOK)
				RenameCatPanel.Visible = false;
			CategoryNameLabel.Text = newName;
		}
		
		protected void CancelUpdate_Click(object sender, EventArgs e)
		{
			RenameCatPanel.Visible = false;
		}
	}
}
