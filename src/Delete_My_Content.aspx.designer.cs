public partial class Delete_My_Content
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.DropDownList drop;
    protected global::System.Web.UI.WebControls.Button Delete;
    protected global::System.Web.UI.WebControls.Label Execution;
}
