namespace Staff
{
    public partial class ReviewContt
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Table ContentsTable;

        protected global::System.Web.UI.WebControls.DropDownList UploadedAt;

        protected global::System.Web.UI.WebControls.DropDownList AorR;

        protected global::System.Web.UI.WebControls.Button button1;

        protected global::System.Web.UI.WebControls.Button button;
    }
}
