namespace Staff
{
    public partial class Testtttt
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Table ContributersTable;

        protected global::System.Web.UI.WebControls.DropDownList DDL;

        protected global::System.Web.UI.WebControls.Button button1;

        protected global::System.Web.UI.WebControls.Button button;
    }
}
