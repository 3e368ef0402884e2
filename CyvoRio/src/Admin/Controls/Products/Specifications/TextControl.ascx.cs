/*
 * Edits one text specification value of a product. On the first load it shows the name and value
 * from SpecInfo and keeps the spec and product IDs in hidden fields; on every postback it reads
 * those IDs back and saves the text box value through AdminSpecifications, whatever caused the
 * postback.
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

namespace CyvoRio.Admin.Controls.Products.Specifications
{
	public partial class TextControl : System.Web.UI.UserControl
	{
		DataRow specInfo;
		int productID;
		int specID;
		string oldSpecValue;


		protected void Page_Load(object sender, EventArgs e)
		{
			// SpecInfo is read only on the first load, so on a postback the owner does not need to
			// set it again.
			if (IsPostBack)
			{

				specID = int.Parse(SpecIDhf.Value);
				productID =int.Parse(ProdIDhf.Value);


				UpdateSpecification();

			}
			else {
				specID = int.Parse(specInfo["SpecID"].ToString());
				
				SpecName.Text = specInfo["SpecName"].ToString();
				SpecValue.Text = specInfo["SpecValue"].ToString();
				

				SpecIDhf.Value = specID.ToString();
				ProdIDhf.Value = productID.ToString();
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
		public string OldSpecValue
		{
			get
			{
				return oldSpecValue;
			}
			set
			{
				oldSpecValue = value;
			}
		}



		public void UpdateSpecification()
		{
			string specValue = SpecValue.Text;
			
			AdminSpecifications.UpdateProductSpecificationValue(productID, specID, specValue);
		}
	}
}
