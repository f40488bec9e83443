namespace WebApplication1
{
    public partial class Write_Comment
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form2;
        protected global::System.Web.UI.WebControls.TextBox comment_text;
        protected global::System.Web.UI.WebControls.TextBox original_content_id;
        protected global::System.Web.UI.WebControls.TextBox written_time;
        protected global::System.Web.UI.WebControls.Button button6;
    }
}
