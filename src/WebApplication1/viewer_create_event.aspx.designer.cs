namespace WebApplication1
{
    public partial class viewer_create_event
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox City;
        protected global::System.Web.UI.WebControls.TextBox event_date_time;
        protected global::System.Web.UI.WebControls.TextBox description;
        protected global::System.Web.UI.WebControls.TextBox entartainer;
        protected global::System.Web.UI.WebControls.TextBox location;
        protected global::System.Web.UI.WebControls.Button button2;
    }
}
