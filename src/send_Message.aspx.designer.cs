public partial class send_Message
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.DropDownList viewer_id;
    protected global::System.Web.UI.WebControls.TextBox message;
    protected global::System.Web.UI.WebControls.Label Execution;
    protected global::System.Web.UI.WebControls.Table table1;
}
