public partial class OrginalCont_search
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.TextBox contributor_reg;
    protected global::System.Web.UI.WebControls.Button button2;
    protected global::System.Web.UI.WebControls.GridView GridView1;
}
