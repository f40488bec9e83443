namespace WebApplication1
{
    public partial class Apply_Existing_Request
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form2;
        protected global::System.Web.UI.WebControls.TextBox original_content_id;
        protected global::System.Web.UI.WebControls.Button button3;
    }
}
