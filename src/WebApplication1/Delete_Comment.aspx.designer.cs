namespace WebApplication1
{
    public partial class Delete_Commentt
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox original_content_id;
        protected global::System.Web.UI.WebControls.TextBox written_time;
        protected global::System.Web.UI.WebControls.Button Delete2;
        protected global::System.Web.UI.WebControls.Label Execution;
    }
}
