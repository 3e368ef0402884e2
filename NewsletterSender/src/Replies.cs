using System;
using System.Data;
using System.Data.Common;
using ASPMAssBase;
using System.Net;
using System.Net.Mail;
using System.Text;

namespace NewsletterSender
{
    /// <summary>
    /// Mails the replies of the administration to product requests and site contacts, and the
    /// product recommendations of the storefront, that wait in the database.
    /// </summary>
    class Replies
    {
        private SmtpClient client = new SmtpClient();
        private MailMessage message = new MailMessage();

        /// <summary>
        /// The SMTP server and sender of the settings, as the newsletters are sent.
        /// </summary>
        public Replies()
        {
            client.Host = Configuration.GetKey("SMTPServer");
            client.Port = Configuration.GetKeyInt("SMTPPort");
            client.DeliveryMethod = SmtpDeliveryMethod.Network;
            client.UseDefaultCredentials = false;
            message.From = new MailAddress(Configuration.GetKey("NewsletterEmail"));
            message.IsBodyHtml = true;
            message.BodyEncoding = Encoding.UTF8;
        }

        /// <summary>
        /// Each pending reply goes to the request's or contact's e-mail with the reply's subject and
        /// text; only after it went is it marked Responded.
        /// </summary>
        public void SendReplies()
        {
            foreach (DataRow drReply in GetPendingReplies().Rows)
            {
                message.To.Clear();
                message.To.Add(new MailAddress(drReply["Email"].ToString(), drReply["FullName"].ToString()));
                message.Subject = drReply["ResponseSubject"].ToString();
                message.Body = drReply["Request"].ToString();
                // A failed send throws before the mark, so the reply waits for the next run.
                client.Send(message);
                SetReplySent(int.Parse(drReply["Source"].ToString()), int.Parse(drReply["ID"].ToString()));
            }
        }

        /// <summary>
        /// Each queued recommendation goes to the friend's e-mail: who recommends which product,
        /// with the product's link; only after it went is it marked sent.
        /// </summary>
        public void SendRecommendations()
        {
            foreach (DataRow drRec in GetPendingRecommendations().Rows)
            {
                message.To.Clear();
                message.To.Add(new MailAddress(drRec["Email"].ToString()));
                message.Subject = drRec["FullName"].ToString() + " recommends you " + drRec["ProductName"].ToString();
                message.Body = string.Format("{0} recommends you <a href=\"{1}/{2}.aspx\">{3}</a>.", WebUtility.HtmlEncode(drRec["FullName"].ToString()),
                    Configuration.GetKey("SiteUrl"), drRec["ProductURL"].ToString(), WebUtility.HtmlEncode(drRec["ProductName"].ToString()));
                client.Send(message);
                SetRecommendationSent(int.Parse(drRec["RecommendationID"].ToString()));
            }
        }

        /// <summary>
        /// The pending replies: Source 1 for a product request, 2 for a site contact, with its ID.
        /// </summary>
        public static DataTable GetPendingReplies()
        {
            DbCommand comm = BaseDB.CreateCommand();
            comm.CommandText = "GetPendingReplies";

            return BaseDB.ExecuteSelect(comm);
        }

        public static void SetReplySent(int source, int id)
        {
            DbCommand comm = BaseDB.CreateCommand();
            comm.CommandText = "SetReplySent";

            DbParameter p1 = comm.CreateParameter();
            p1.ParameterName = "@Source";
            p1.Value = source;
            p1.DbType = DbType.Int32;
            comm.Parameters.Add(p1);

            DbParameter p2 = comm.CreateParameter();
            p2.ParameterName = "@ID";
            p2.Value = id;
            p2.DbType = DbType.Int32;
            comm.Parameters.Add(p2);

            BaseDB.ExecuteNonQuery(comm);
        }

        public static DataTable GetPendingRecommendations()
        {
            DbCommand comm = BaseDB.CreateCommand();
            comm.CommandText = "GetPendingRecommendations";

            return BaseDB.ExecuteSelect(comm);
        }

        public static void SetRecommendationSent(int recommendationID)
        {
            DbCommand comm = BaseDB.CreateCommand();
            comm.CommandText = "SetRecommendationSent";

            DbParameter p1 = comm.CreateParameter();
            p1.ParameterName = "@RecommendationID";
            p1.Value = recommendationID;
            p1.DbType = DbType.Int32;
            comm.Parameters.Add(p1);

            BaseDB.ExecuteNonQuery(comm);
        }
    }
}
