public partial class Cont_name
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.TextBox FullName;
    protected global::System.Web.UI.WebControls.Button button3;
    protected global::System.Web.UI.WebControls.GridView GridView1;
}
