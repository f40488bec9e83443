public partial class Edit_info
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.TextBox email_reg;
    protected global::System.Web.UI.WebControls.Button button2;
    protected global::System.Web.UI.WebControls.Button button7;
    protected global::System.Web.UI.WebControls.TextBox password_reg;
    protected global::System.Web.UI.WebControls.Button button1;
    protected global::System.Web.UI.WebControls.Button button8;
    protected global::System.Web.UI.WebControls.TextBox FirstName_reg;
    protected global::System.Web.UI.WebControls.Button button3;
    protected global::System.Web.UI.WebControls.Button button9;
    protected global::System.Web.UI.WebControls.TextBox MiddleName_reg;
    protected global::System.Web.UI.WebControls.Button button4;
    protected global::System.Web.UI.WebControls.Button button10;
    protected global::System.Web.UI.WebControls.TextBox LastName_reg;
    protected global::System.Web.UI.WebControls.Button button5;
    protected global::System.Web.UI.WebControls.Button button11;
    protected global::System.Web.UI.WebControls.TextBox BirthDate_reg;
    protected global::System.Web.UI.WebControls.Button button6;
    protected global::System.Web.UI.WebControls.Button button12;
}
