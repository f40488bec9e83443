public partial class original
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.TextBox Type_of_Content;
    protected global::System.Web.UI.WebControls.TextBox Category_name;
    protected global::System.Web.UI.WebControls.Button button3;
    protected global::System.Web.UI.WebControls.GridView GridView1;
}
