using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace CyvoRio.Tools
{
public class RemoveNewsletter : System.Web.UI.Page
{
    protected TextBox Emailtb;
    protected Label Resultlbl;

    /// <summary>
    /// Empty handler; nothing is needed on load.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Takes the typed e-mail address off the newsletter list.
    /// </summary>
    protected void Removebtn_Click(object sender, EventArgs e)
    {
        ASPMassNewsletter.Subscribers.RemoveSubscriber(Emailtb.Text);
        Resultlbl.Text = "Your e-mail address was removed from the newsletter list.";
    }
}
}
