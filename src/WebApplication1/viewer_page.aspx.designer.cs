namespace WebApplication1
{
    public partial class viewer_page
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
