namespace Staff
{
    public partial class Reviewcontent
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Table ContentsTable;

        protected global::System.Web.UI.WebControls.DropDownList DDL;

        protected global::System.Web.UI.WebControls.DropDownList DDL2;

        protected global::System.Web.UI.WebControls.Button button3;

        protected global::System.Web.UI.WebControls.Button button;
    }
}
