namespace WebApplication1
{
    public partial class Delete_Ads
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox Ad_id;
        protected global::System.Web.UI.WebControls.Button Delete;
        protected global::System.Web.UI.WebControls.Label Execution;
    }
}
