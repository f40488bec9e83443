public partial class Login_User
{
    protected global::System.Web.UI.WebControls.TextBox Email_Login;
    protected global::System.Web.UI.WebControls.TextBox Password_Login;
    protected global::System.Web.UI.WebControls.Button button3;
}
