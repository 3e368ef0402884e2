/*
 * Edits one newsletter: its name, subject, send window, content, tracking flag, groups and extra
 * recipient addresses. Page_Load loads the newsletter row on every request, because the group list
 * binding reads it. It sends the user back to Newsletters.aspx when no row is found and fills the
 * form only on the first load. Extra addresses are added through the AditionalEmailsDS data source
 * and removed by the grid row's data key.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ASPMassNewsletter;
using System.Collections.Generic;

namespace CyvoRio.Admin.Newsletter
{
  /// <summary>
  /// Summary description for Newsletter
  /// </summary>
  public partial class Newsletter : System.Web.UI.Page
  {
    protected int _newsletterID = 0;
    private DataRow _newsRow;

    protected void Page_Load(object sender, System.EventArgs e)
    {
      Master.CheckLogedIn();
      // A missing or non-numeric ID leaves _newsletterID at 0, because TryParse writes 0 on
      // failure. The lookup below then decides whether the page stays.
      if ((String.IsNullOrEmpty(Request.QueryString["NewsletterID"]) == true) || (int.TryParse(Request.QueryString["NewsletterID"], out _newsletterID)==false))
      {
      }

      _newsRow=ASPMassNewsletter.Newsletter.GetNewsletter(_newsletterID);

      if (_newsRow == null) Response.Redirect("Newsletters.aspx");

     
      if (IsPostBack == false)
      {
        SetDetails();
      }
      Master.SetSectionName("Newsletter");
      }

      private void SetDetails()
      { 
         NewsletterTitletb.Text =_newsRow["NewsletterName"].ToString();
         EmailSubjecttb.Text = _newsRow["NewsletterSubject"].ToString();        
         SendAftertb.Text= _newsRow["StartDate"].ToString();
         SendBeforetb.Text= _newsRow["EndDate"] .ToString();
         EmailContenttb.Value = _newsRow["EmailContent"].ToString();
         if (_newsRow["TrackNewsletter"].ToString() == "True")
         {
           TrackEmail.Checked = true;
         }
      }

      protected void AddNewEmailbtn_Click(object sender, System.EventArgs e)
      {
        // The values are set as insert parameter defaults, so the data source inserts them along
        // with the current newsletter ID.
        AditionalEmailsDS.InsertParameters["Email"].DefaultValue = AddEmailtb.Text;
        AditionalEmailsDS.InsertParameters["FullName"].DefaultValue = AddFullNametb.Text;
        AditionalEmailsDS.InsertParameters["NewsletterID"].DefaultValue = _newsletterID.ToString() ;

        AditionalEmailsDS.Insert();
      
      }


     protected void UpdateNewsletter_Click(object sender, System.EventArgs e)
     {
       DateTime tempTime;
       // Each date of the send window falls back to the current time on its own when it does not
       // parse.
       if (DateTime.TryParse(SendAftertb.Text, out tempTime) == false) tempTime = DateTime.Now;
       DateTime sendTime;
       if (DateTime.TryParse(SendBeforetb.Text, out sendTime) == false) sendTime = DateTime.Now;

       // Only selected items with numeric values are kept. For example, selected values 2 and 5
       // are stored as the text 2,5, which GroupList_DataBound splits again.
       List<string> groupIDs = new List<string>();
       int tempInt;
       foreach (ListItem item in GroupList.Items)
       {
         if (item.Selected && int.TryParse(item.Value, out tempInt))
         {
           groupIDs.Add(tempInt.ToString());
         }
       }

       ASPMassNewsletter.Newsletter.UpdateNewsletter(_newsletterID, NewsletterTitletb.Text,
         EmailSubjecttb.Text, TrackEmail.Checked, tempTime, sendTime, EmailContenttb.Value, string.Join(",", groupIDs.ToArray()));
     }
     protected void GroupList_DataBound(object sender, System.EventArgs e)
     {
       char[] delimiter = new char[] { ',' };
       // Stored text 2,5 selects the items with values 2 and 5 and clears all others. Empty text
       // gives one empty entry, which selects only an item whose value is empty.
       List<string> groupIds = new List<string>(_newsRow["Groups"].ToString().Split(delimiter));
       
       foreach (ListItem litem in GroupList.Items)
       {
         if (groupIds.Contains(litem.Value))
         {
           litem.Selected = true;
         }else{
           litem.Selected = false;
         }
       }

     }
     protected void LinkButton2_Click(object sender, EventArgs e)
     {
       LinkButton btnSender = (LinkButton)sender;

       // The button sits in a cell of a GridViewRow, so two parents up is the row. Its index picks
       // the data key passed to the delete call, and the grid is rebound afterwards.
       GridViewRow trTranscation = (GridViewRow)btnSender.Parent.Parent;
       string row_index = this.AditionalEmailsGW.DataKeys[trTranscation.RowIndex].Value.ToString();

       ASPMassNewsletter.Newsletter.DeleteNewsletterAditionalEmail(_newsletterID, row_index);
       this.AditionalEmailsGW.DataBind();
     }

     
  }
}
