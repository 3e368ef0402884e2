using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ASPMAssBase;
using GarlaRix;
using ASPMassNewsletter;

namespace CyvoRio.Admin.Administration
{
    public partial class Tools : System.Web.UI.Page
    {
        /// <summary>
        /// Accesor for the master page
        /// </summary>
        public Master Master
        {
            get
            {
                return (Master)base.Master;
            }
        }

        /// <summary>
        /// Page Load, called before Page Init
        /// </summary>
        /// <param name="sender">Normal calling object</param>
        /// <param name="e">Normal calling arguments</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            Master.CheckLogedIn();
             Master.CheckLogedIn();

            Master.SetSectionName("Tools");
        }               
        
        /// <summary>
        /// Cleans the temp folders of the portal
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ClearTempFolders_Click(object sender, EventArgs e)
        {
            Maintenance maintenance = new Maintenance();

            // Files and Errors are read only after EmptyTempDirs has run.
            maintenance.EmptyTempDirs();

            if (maintenance.Errors > 0)
            {
                Master.AddError(string.Format("There were {0} error when cleaning temp dirs.", maintenance.Errors));
            }

            // The count message is shown even when errors were reported.
            Master.AddMessage(string.Format("{0} files deleted from the temp folders.", maintenance.Files));
        }

        /// <summary>
        /// Clears the cached data from the server
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ClearServerCache_Click(object sender, EventArgs e)
        {
            // Removing items while the cache is being enumerated is allowed; the keys are all
            // strings.
            foreach (DictionaryEntry cacheItem in Cache)
            {
                Cache.Remove(cacheItem.Key.ToString());
            }
        }

        /// <summary>
        /// Clears all old newsletter that are older then the specifiend date
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ClearOldNewsletter_Click(object sender, EventArgs e)
        {
            DateTime startDate;
            // Parses in the current culture; only a parsed date reaches DeleteNewsletter.
            if (DateTime.TryParse(SendAftertb.Text, out startDate))
            {
                ASPMassNewsletter.Newsletter.DeleteNewsletter(startDate);

                Master.AddMessage("All matched newsletters where cleared");
            }
            else
            {
                Master.AddError("Unable to parse the start date");
            }
        }

        protected void CheckForNewVersionbtn_Click(object sender, EventArgs e)
        {

        }
    }
}
