/*
 * User control that edits one yes/no product specification as a checkbox. On first render it needs
 * SpecInfo and ProductID, and it stores the spec and product ids in hidden fields. On every
 * postback it reads those ids back and writes the checkbox state to storage, whether or not the
 * box changed.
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
    public partial class CheckboxControl : System.Web.UI.UserControl
    {
        private DataRow specInfo;
        private int productID;
        private int specID;


        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // specInfo must be set before the first load, or indexing it throws.
                specID = int.Parse(this.specInfo["SpecID"].ToString());

                // Only a SpecValueID of "1" checks the box; any other value leaves it unchecked.
                if (this.specInfo["SpecValueID"].ToString().Equals("1"))
                    this.SpecValue.Checked = true;

                this.SpecName.Text = this.specInfo["SpecName"].ToString();
                
                this.SpecIDhf.Value = specID.ToString();
                this.ProdIDhf.Value = productID.ToString();
                

            }
            else
            {
                specID = int.Parse(this.SpecIDhf.Value);
                productID=  int.Parse(this.ProdIDhf.Value);   
                // The save happens during load on any postback, including postbacks raised by
                // other controls on the page.
                this.UpdateSpecification();
            }
            
        }
        public DataRow SpecInfo
        {
            get { return specInfo; }
            set { specInfo = value; }
        }

        public int ProductID
        {
            set { productID = value; }
            get { return productID; }

        }

        /// <summary>
        /// Checked is stored as value 1 and unchecked as 0, the same encoding the first load reads
        /// back.
        /// </summary>
        public void UpdateSpecification()
        {
            int value= 0;
            if (SpecValue.Checked)
            {
                value= 1;
            }
            AdminSpecifications.UpdateProductSpecificationValueID(productID, specID, value); 
        }
    }
}
