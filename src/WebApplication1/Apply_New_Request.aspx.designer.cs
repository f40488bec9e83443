namespace WebApplication1
{
    public partial class Apply_New_Request
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox information;
        protected global::System.Web.UI.WebControls.TextBox contributor_id;
        protected global::System.Web.UI.WebControls.Button button4;
    }
}
