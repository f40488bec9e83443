namespace WebApplication1
{
    public partial class Edit_Comment
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox comment_text;
        protected global::System.Web.UI.WebControls.TextBox original_content_id;
        protected global::System.Web.UI.WebControls.TextBox last_written_time;
        protected global::System.Web.UI.WebControls.TextBox updated_written_time;
        protected global::System.Web.UI.WebControls.Button Edit2;
        protected global::System.Web.UI.WebControls.Label Execution;
    }
}
