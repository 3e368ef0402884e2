namespace CyvoRio.Users
{
    public partial class Joined
    {
        protected global::System.Web.UI.WebControls.Label JoinedStatuslbl;
    }
}
