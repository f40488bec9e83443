namespace Staff
{
    public partial class CreateType
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Table typeTable;

        protected global::System.Web.UI.WebControls.TextBox type;

        protected global::System.Web.UI.WebControls.Button button3;

        protected global::System.Web.UI.WebControls.Button button;
    }
}
