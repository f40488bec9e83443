namespace Staff
{
    public partial class CreateCat_SubCat
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Table typeTable;

        protected global::System.Web.UI.WebControls.TextBox Cat;

        protected global::System.Web.UI.WebControls.TextBox SubCat;

        protected global::System.Web.UI.WebControls.Button button3;

        protected global::System.Web.UI.WebControls.Button button;
    }
}
