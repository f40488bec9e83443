public partial class Receive_New_Requests
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.Table table1;
    protected global::System.Web.UI.WebControls.Label Execution;
    protected global::System.Web.UI.WebControls.DropDownList drop;
    protected global::System.Web.UI.WebControls.Label Execution2;
    protected global::System.Web.UI.WebControls.DropDownList ContentType;
    protected global::System.Web.UI.WebControls.DropDownList category_id;
    protected global::System.Web.UI.WebControls.DropDownList subcategory_name;
    protected global::System.Web.UI.WebControls.TextBox link;
}
