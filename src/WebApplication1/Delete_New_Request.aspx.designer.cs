namespace WebApplication1
{
    public partial class Delete_New_Request
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form2;
        protected global::System.Web.UI.WebControls.TextBox request_id;
        protected global::System.Web.UI.WebControls.Button button5;
    }
}
