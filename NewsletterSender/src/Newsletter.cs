using System;
using System.Text;
using System.Data;
using System.Data.Common;
using ASPMAssBase;
using ASPMassNewsletter;
using System.Net.Mail;

namespace NewsletterSender
{
    class Newsletter
    {
        public Newsletter()
        {
            
        }

        public void SendNewsletter()
        {
            DataRow drTemplate = GetTemplate("newsletter");

            DataTable dtPendingNews = ASPMassNewsletter.Newsletter.GetPendingNewsletters();

            StringBuilder sb = new StringBuilder();

            DataTable dtPendingEmails;
            int newsID;
            string emailContent;
            int queueID;

            SmtpClient client = new SmtpClient();
            client.Host = Configuration.GetKey("SMTPServer");
            client.Port = Configuration.GetKeyInt("SMTPPort");
            client.DeliveryMethod = SmtpDeliveryMethod.Network;
            client.UseDefaultCredentials = false;

            // One message object is reused for every issue and recipient, so Subject, Body and To
            // are overwritten each time rather than rebuilt.
            MailMessage message = new MailMessage();
            message.From = new MailAddress(Configuration.GetKey("NewsletterEmail"));
            message.IsBodyHtml = true;
            message.BodyEncoding = Encoding.UTF8;

            foreach (DataRow drNews in dtPendingNews.Rows)
            {
                newsID = int.Parse(drNews["NewsletterID"].ToString());

                // The template row is read for every issue; if no "newsletter" template exists,
                // GetTemplate returns null and this line throws before anything is sent.
                emailContent = PrepareNewsletter(drTemplate["TemplateContent"].ToString(), drNews);
                message.Subject = drNews["NewsletterSubject"].ToString();
                message.Body = emailContent;
                // Only the recipients of this issue are fetched; each issue gets its own list.
                dtPendingEmails = GetPendingNewsletterEmails(newsID);
                
                foreach (DataRow drM in dtPendingEmails.Rows)
                {
                    queueID = int.Parse(drM["QueueID"].ToString());
                    // Clearing first keeps each send to exactly one recipient; without it every
                    // earlier address would receive the message again.
                    message.To.Clear();
                    message.To.Add(new MailAddress(drM["Email"].ToString(), drM["FullName"].ToString()));
                    // A failed send throws out of both loops, so the remaining recipients and
                    // issues wait for the next run.
                    client.Send(message);
                    SetNewsletterEmailSent(queueID);
                }
            }
        }

        /// <summary>
        /// Placeholders are plain words replaced wherever they occur, so the same word appearing in
        /// the template text would also be replaced.
        /// </summary>
        private string PrepareNewsletter(string template, DataRow newsletter)
        {
            // The view link uses the GUID column, not its numeric ID, under the
            // NewsletterID query name.
            template = template.Replace("ViewNewsletterLink", string.Format("<a href=\"{0}/Tools/ViewNewsletter.aspx?NewsletterID={1}\">Click here</a>", Configuration.GetKey("SiteUrl"), newsletter["NewslettedGUID"].ToString()));
            template = template.Replace("NewsletterConntent", newsletter["EmailContent"].ToString());
            // The unsubscribe placeholder becomes a bare URL, not an anchor tag, so the template
            // must wrap it in its own link.
            template = template.Replace("RemoveFromNewsletterLink", Configuration.GetKey("SiteUrl") + "/Tools/RemoveNewsletter.aspx");

            return template;
        }

        public static DataRow GetTemplate(string templateCode)
        {
            DbCommand comm = BaseDB.CreateCommand();
            comm.CommandText = "GetTemplate";

            DbParameter p1 = comm.CreateParameter();
            p1.ParameterName = "@TemplateCode";
            p1.Value = templateCode;
            p1.DbType = DbType.String;
            p1.Direction = ParameterDirection.Input;
            comm.Parameters.Add(p1);

            DataTable dt;
            try
            {
                dt = BaseDB.ExecuteSelect(comm);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // An unknown template code gives null rather than an exception.
            if (dt.Rows.Count > 0)
                return dt.Rows[0];
            else
                return null;
        }

        public static DataTable GetPendingNewsletters()
        {
            DbCommand comm = BaseDB.CreateCommand();
            comm.CommandText = "GetPendingNewsletters";

            DataTable dt;
            try
            {
                dt = BaseDB.ExecuteSelect(comm);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dt;
        }

        public static DataTable GetPendingNewsletterEmails(int newsletterID)
        {
            DbCommand comm = BaseDB.CreateCommand();
            comm.CommandText = "GetPendingNewsletterEmails";

            DbParameter p1 = comm.CreateParameter();
            p1.ParameterName = "@NewsletterID";
            p1.Value = newsletterID;
            p1.DbType = DbType.String;
            p1.Direction = ParameterDirection.Input;
            comm.Parameters.Add(p1);

            DataTable dt;
            try
            {
                dt = BaseDB.ExecuteSelect(comm);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dt;
        }

        public static void SetNewsletterEmailSent(int queueID)
        {
            DbCommand comm = BaseDB.CreateCommand();
            comm.CommandText = "SetNewsletterEmailSent";

            DbParameter p1 = comm.CreateParameter();
            p1.ParameterName = "@QueueID";
            p1.Value = queueID;
            p1.DbType = DbType.Int32;
            p1.Direction = ParameterDirection.Input;
            comm.Parameters.Add(p1);

            BaseDB.ExecuteNonQuery(comm);
        }
    }
}
