namespace Staff
{
    public partial class Contributers_requests
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Table ContributersTable;

        protected global::System.Web.UI.WebControls.Table RequestTable;

        protected global::System.Web.UI.WebControls.DropDownList Contributers;

        protected global::System.Web.UI.WebControls.DropDownList Viewer_Email;

        protected global::System.Web.UI.WebControls.DropDownList Info;

        protected global::System.Web.UI.WebControls.Button button1;

        protected global::System.Web.UI.WebControls.Button button4;

        protected global::System.Web.UI.WebControls.Button button3;

        protected global::System.Web.UI.WebControls.Button button;
    }
}
