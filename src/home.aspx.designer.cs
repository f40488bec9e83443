public partial class home
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.Button Switch;
    protected global::System.Web.UI.WebControls.Button Edit_Information;
    protected global::System.Web.UI.WebControls.Button Button1;
    protected global::System.Web.UI.WebControls.Button Button3;
    protected global::System.Web.UI.WebControls.Button Button2;
    protected global::System.Web.UI.WebControls.Button Button4;
    protected global::System.Web.UI.WebControls.Button Deactivate_the_account;
    protected global::System.Web.UI.WebControls.Button Button5;
}
