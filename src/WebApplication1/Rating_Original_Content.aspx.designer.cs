namespace WebApplication1
{
    public partial class Rating_Original_Content
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox original_content_id;
        protected global::System.Web.UI.WebControls.TextBox rating_value;
        protected global::System.Web.UI.WebControls.Button button7;
    }
}
