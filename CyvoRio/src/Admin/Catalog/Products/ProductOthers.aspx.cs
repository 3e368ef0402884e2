/*
 * Lets an admin edit a product's extra settings and attach one downloadable file. Page_Load reads
 * ProductID and fills the name and code labels on every request, but fills the editable fields
 * only on the first load, so postbacks keep the user's input. Uploaded files are stored on disk
 * under the product's directory with ".upload" appended, while the database keeps the bare file
 * name. The delete and view handlers rebuild the disk path from the name shown in ProductFileName.
 * Delete clears the stored name even when the disk delete fails.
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
using ASPMAssBase;
using System.IO;

namespace CyvoRio.Admin.Catalog.Products
{
    public partial class ProductOthers : System.Web.UI.Page
    {
        public Master Master { get { return (Master)base.Master; } }

        protected int productID;
        /// <summary>
        /// Set by both PopulateProductData and UpdateOtherInfo from the same product query.
        /// </summary>
        private DataRow productData;
        protected void Page_Load(object sender, EventArgs e)
        {
            Master.CheckLogedIn();
            Master.SetSectionName("Products");

            if (string.IsNullOrEmpty(Request.QueryString["ProductID"]))
            {
                // Without a ProductID the response ends here and no handler runs.
                Response.End();
            }
            else
            {
                productID = int.Parse(Request.QueryString["ProductID"]);
            }
            // Runs on postbacks too, so the labels are refilled and productData is loaded before
            // any click handler.
            PopulateProductData();


            if (!IsPostBack)
            {
                UpdateOtherInfo();
            }
        }

        private void PopulateProductData()
        {
            DataTable data = AdminProducts.GetProductGeneralDetails(productID);
            // Rows[0] throws when no product has this ID.
            productData = data.Rows[0];
            ProductName.Text = productData["ProductName"].ToString();
            ProductCode.Text = productData["ProductCode"].ToString();
        }

        private void UpdateOtherInfo()
        {
            DataTable data = AdminProducts.GetProductGeneralDetails(productID);
            productData = data.Rows[0];
            ProductWebpagetb.Text = productData["ProductWebpage"].ToString();
            AditionalPagetb.Text = productData["ProductAditionalWebpage"].ToString();
            // The box is cleared only for a stored False; any other value leaves it in its markup
            // state.
            if (productData["EnableComments"].ToString() == "False")
                EnableCommentscb.Checked = false;
            PrivateInfotb.Text = productData["ProductPrivateInfo"].ToString();



            string currentFile = productData["ProductFile"].ToString();
            string path = Configuration.GetKey("CartSiteUrl") + "/Files/files/products/" + AdminTools.GetDirectotyID(productID);

            // A stored name shows the view and delete links; with an empty name they keep their
            // markup visibility.
            if (currentFile.Length > 0)
            {
                DeleteProductFilelb.Visible = true;
                ViewFilelb.Visible = true;
                ProductFileName.Visible = true;
                ProductFileName.Text = currentFile;
            }

        }

        protected void Update_Click(object sender, EventArgs e)
        {
            string producturl = ProductWebpagetb.Text;
            string additionalpageurl = AditionalPagetb.Text;
            bool enablecomments = EnableCommentscb.Checked;
            string privateinfo = PrivateInfotb.Text;
            // The text settings are saved first, whether or not a file was chosen.
            AdminProducts.UpdateProductOtherInfo(productID, enablecomments, producturl, additionalpageurl, privateinfo);

            if (ProductFilefu.HasFile)
            {
                string path = Configuration.GetKey("CartSiteDir") + "/Files/files/products/" + AdminTools.GetDirectotyID(productID);
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                // GetFileName drops any client path, so C:\docs\manual.pdf becomes manual.pdf,
                // which is stored on disk as manual.pdf.upload.
                string uploadedName = Path.GetFileName(ProductFilefu.FileName);
                string currentFile = path + "/" + uploadedName + ".upload";
                // An earlier upload with the same name is removed before the new one is saved.
                if (File.Exists(currentFile))
                    File.Delete(currentFile);
                ProductFilefu.SaveAs(currentFile);
              

                // The database gets the name without the .upload suffix; the view and delete
                // handlers add the suffix back.
                AdminProducts.UpdateProductFile(productID, uploadedName);

                DeleteProductFilelb.Visible = true;
                ViewFilelb.Visible = true;
                ProductFileName.Visible = true;
                ProductFileName.Text = uploadedName;
                

            }


        }

        protected void DeleteProductFilelb_Click(object sender, EventArgs e)
        {
            try
            {
                // The path is rebuilt from the label text, so it matches the file only if the
                // label still shows the stored name.
                string path = Configuration.GetKey("CartSiteDir") + "/Files/files/products/" + AdminTools.GetDirectotyID(productID) + "/" + Path.GetFileName(ProductFileName.Text) + ".upload";
                System.IO.File.Delete(path);
                DeleteProductFilelb.Visible = false;
                ViewFilelb.Visible = false;
                ProductFileName.Visible = false;
            }
            catch (Exception)
            {
                
            }
            finally
            {
                // Runs even after a failed delete, so the stored name is cleared while the links
                // stay visible.
                AdminProducts.UpdateProductFile(productID, "");                                
            }
            
        }

        protected void ViewFilelb_Click(object sender, EventArgs e)
        {
            string origFilename = Path.GetFileName(ProductFileName.Text);
            string path = Configuration.GetKey("CartSiteDir") + "/Files/files/products/" + AdminTools.GetDirectotyID(productID) + "/" + origFilename + ".upload";
            // The browser is offered the file under its name without the .upload suffix.
            Response.AppendHeader("Content-Disposition", "attachment; filename=" + origFilename);

            Response.WriteFile(Path.GetFullPath(path));
            Response.Flush();
            // Ending the response here stops the page markup from being appended after the file
            // content.
            Response.End();
        }

    }
}
