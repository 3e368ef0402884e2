/*
 * Shows one product specification as a drop-down of its allowed values and saves the chosen value.
 * On the first load the host must already have set SpecInfo and ProductID. The spec id, name and
 * current value id come from that row, the list is filled with the current value selected, and
 * both ids go into hidden fields. On every postback the ids are read back from those fields and
 * the selected value is written at once through
 * AdminSpecifications.UpdateProductSpecificationValueID.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GarlaRix;

namespace CyvoRio.Admin.Controls.Products.Specifications
{
    public partial class SelectControl : System.Web.UI.UserControl
    {
        private DataRow specInfo;
        private int specID;
        private int productID;
        /// <summary>
        /// Stays 0 when the row's SpecValueID doesn't parse, so no item is preselected unless some
        /// value has id 0.
        /// </summary>
        int oldSpecValue = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack)
            {
                // The ids come from the hidden fields, so the postback path does not need
                // SpecInfo.
                specID = int.Parse(SpecIDhf.Value);
                productID = int.Parse(ProdIDhf.Value);
                UpdateSpecification();
            }
            else
            {
                specID = int.Parse(specInfo["SpecID"].ToString());
                SpecName.Text = specInfo["SpecName"].ToString();
                int.TryParse(specInfo["SpecValueID"].ToString(), out oldSpecValue);
                PopulateSpecValuesList();
                SpecIDhf.Value = specID.ToString();
                ProdIDhf.Value = productID.ToString();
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
        public DataRow SpecInfo
        {
            get
            {
                return specInfo;
            }
            set
            {
                specInfo = value;
            }
        }

        private void PopulateSpecValuesList()
        {
            // populate spec values list
            DataTable values = AdminSpecifications.GetSpecificationValues(specID);
            SpecValues.Items.Clear();
            ListItem tl;
            string sValue, sId;
            
            foreach (DataRow row in values.Rows)
            {
                sId = row["SpecValueID"].ToString();
                sValue = row["SpecValue"].ToString();
                tl = new ListItem(sValue, sId);
                // in case it was selected 
                if (oldSpecValue == int.Parse(sId))
                {
                    tl.Selected = true;
                }
                SpecValues.Items.Add(tl);
            }
        }

        public void UpdateSpecification()
        {
            // With no items SelectedValue is empty and int.Parse throws; when nothing was picked,
            // a filled list falls back to its first item.
            int specValue = int.Parse(SpecValues.SelectedValue);
            AdminSpecifications.UpdateProductSpecificationValueID(productID, specID, specValue);
        }
    }
}
