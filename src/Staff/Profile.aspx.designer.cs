namespace Staff
{
    public partial class Profile
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Table table;

        protected global::System.Web.UI.WebControls.Button Notification_Button;

        protected global::System.Web.UI.WebControls.Table Notifications_table;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl label;

        protected global::System.Web.UI.WebControls.Button Button1;

        protected global::System.Web.UI.WebControls.Table table1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl label1;

        protected global::System.Web.UI.WebControls.Button button2;

        protected global::System.Web.UI.WebControls.Table table2;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl label2;

        protected global::System.Web.UI.WebControls.Button button3;

        protected global::System.Web.UI.WebControls.Button button4;

        protected global::System.Web.UI.WebControls.Button button5;

        protected global::System.Web.UI.WebControls.Button button6;

        protected global::System.Web.UI.WebControls.Button button7;
    }
}
