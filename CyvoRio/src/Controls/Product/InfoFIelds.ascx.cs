/*
 * Builds a two-column HTML table of product information: an optional download link, an optional
 * manufacturer link, and one row per info field. The host sets ProductID, ProductData and
 * FieldsData, then calls SetFields, which adds literal markup and a LinkButton to the placeholder.
 * Clicking that button runs DownloadLKBClicked, which sends the stored product file as an
 * attachment.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ASPMassFrontend;
using ASPMAssBase;

namespace CyvoRio.Controls.Product
{
    public partial class InfoFIelds : System.Web.UI.UserControl
    {
        int _productID = 0;
        int _manufacturerID = 1;
        DataTable _fieldsData;
        DataRow _productData;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets the product ID
        /// </summary>
        public int ProductID
        {
            set { _productID = value; }
        }

        /// <summary>
        /// Sets the product details
        /// </summary>
        public DataRow ProductData
        {
            set { _productData = value; }
        }

        /// <summary>
        /// Sets the fields data
        /// </summary>
        public DataTable FieldsData
        {
            set { _fieldsData = value; }
        }

        /// <summary>
        /// Sets the fields
        /// </summary>
        public void SetFields()
        {           
            // TryParse writes 0 when the column is not a number, so the manufacturer section below
            // is then skipped, just as it is for 1.
            int.TryParse(_productData["ProductManufacturer"].ToString(), out _manufacturerID);            

            InfoFieldsPlaceHolder.Controls.Add(new LiteralControl("<table cellpadding=\"0\" cellspacing=\"0\" align=\"center\" width=\"398\">"));
            InfoFieldsPlaceHolder.Controls.Add(new LiteralControl("<tr><td width=\"218\" align=\"left\">&nbsp;</td>"));
            InfoFieldsPlaceHolder.Controls.Add(new LiteralControl("<td align=\"left\">"));
            InfoFieldsPlaceHolder.Controls.Add(new LiteralControl("</td></tr>"));

            // DOWNLOAD SECTION
            string productFile = _productData["ProductFile"].ToString();

            // File names of three characters or fewer get no download row, so "a.b" is skipped
            // while "a.zip" is shown.
            if (productFile.Length > 3)
            {
                InfoFieldsPlaceHolder.Controls.Add(new LiteralControl("<tr><td width=\"218\" align=\"left\">Product download</td>"));
                InfoFieldsPlaceHolder.Controls.Add(new LiteralControl("<td align=\"left\">"));

                LinkButton DownloadLKB = new LinkButton();
                DownloadLKB.Text = HttpUtility.HtmlEncode(productFile);
                DownloadLKB.CssClass = "albastru11";
                // The button exists only when SetFields has added it in the current request, so
                // the handler can only be reached if SetFields runs again on the postback.
                DownloadLKB.Click += new EventHandler(DownloadLKBClicked);
                InfoFieldsPlaceHolder.Controls.Add(DownloadLKB);

                InfoFieldsPlaceHolder.Controls.Add(new LiteralControl("</td></tr>"));
            }
            // END OF DOWNLOAD SECTION

            // MANUFACTURER
            if (_manufacturerID > 1)
            {
                // When no manufacturer is found, the returned row is null and the whole
                // manufacturer row is left out.
                DataRow manufacturerRow = ASPMassFrontend.Manufacturers.GetManufacturer(_manufacturerID);

                if (manufacturerRow != null)
                {
                    InfoFieldsPlaceHolder.Controls.Add(new LiteralControl("<tr><td width=\"218\" align=\"left\">Manufacturer</td>"));

                    InfoFieldsPlaceHolder.Controls.Add(new LiteralControl(
                        string.Format("<td align=\"left\"><a href=\"/{0}.aspx\" class=\"albastru133uline\">{1}</a></td></tr>",
                        HttpUtility.HtmlAttributeEncode(manufacturerRow["ManufacturerURL"].ToString()),
                        HttpUtility.HtmlEncode(manufacturerRow["ManufacturerName"].ToString()))));
                }
            }
            // MANUFACTURER

            foreach (DataRow dataRow in _fieldsData.Rows)
            {
                InfoFieldsPlaceHolder.Controls.Add(new LiteralControl("<tr><td width=\"218\" align=\"left\">" + HttpUtility.HtmlEncode(dataRow["FieldName"].ToString()) + "</td>"));

                // Type "2" rows show "yes" when FieldValueID is "1" and "no" for any other value.
                // Every other type shows its FieldsValue text HTML-encoded.
                if (dataRow["FieldType"].ToString() == "2") // Checkbox
                {
                    if (dataRow["FieldValueID"].ToString() == "1")
                    {
                        InfoFieldsPlaceHolder.Controls.Add(new LiteralControl("<td align=\"left\"> yes</td></tr>"));
                    }
                    else
                        InfoFieldsPlaceHolder.Controls.Add(new LiteralControl("<td align=\"left\"> no</td></tr>"));
                }
                else
                {
                    InfoFieldsPlaceHolder.Controls.Add(new LiteralControl("<td align=\"left\">" + HttpUtility.HtmlEncode(dataRow["FieldsValue"].ToString()) + "</td></tr>"));
                }
            }

            InfoFieldsPlaceHolder.Controls.Add(new LiteralControl("</table>"));
        }

        /// <summary>
        /// On the download file link
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void DownloadLKBClicked(object sender, EventArgs e)
        {
            string productFile = _productData["ProductFile"].ToString();

            // This handler needs ProductData and ProductID set again on the postback, because the
            // file name and folder come from them.
            if (_productData["ProductFile"].ToString().Length > 0)
            {
                // send file contents to response
                string path = ASPMAssBase.Configuration.GetKey("CartSiteDir") + "/Files/files/products/" + ASPMassFrontend.Tools.GetDirectotyID(_productID) + "/" + productFile + ".upload";

                Response.AppendHeader("Content-Disposition", "attachment; filename=" + productFile);
                // The path is the CartSiteDir setting plus /Files/files/products/, the folder from
                // GetDirectotyID, and the stored file name with ".upload" appended. The download
                // is offered under the stored name without that suffix.
                Response.WriteFile(System.IO.Path.GetFullPath(path));
                Response.Flush();
                // Ending the response after the flush keeps the rest of the page from being
                // written after the file contents.
                Response.End();
            }
        }
    }
}
