namespace WebApplication1
{
    public partial class Edit_Ad
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox Ad_id;
        protected global::System.Web.UI.WebControls.TextBox description;
        protected global::System.Web.UI.WebControls.TextBox location;
        protected global::System.Web.UI.WebControls.Button Edit;
        protected global::System.Web.UI.WebControls.Label Execution;
    }
}
