namespace WebApplication1
{
    public partial class Create_Ads
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox description;
        protected global::System.Web.UI.WebControls.TextBox location;
        protected global::System.Web.UI.WebControls.Button button8;
    }
}
