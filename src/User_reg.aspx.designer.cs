public partial class User_reg
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form2;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl baba;
    protected global::System.Web.UI.WebControls.TextBox UserType_reg;
    protected global::System.Web.UI.WebControls.TextBox email_reg;
    protected global::System.Web.UI.WebControls.TextBox password_reg;
    protected global::System.Web.UI.WebControls.TextBox FirstName_reg;
    protected global::System.Web.UI.WebControls.TextBox MiddleName_reg;
    protected global::System.Web.UI.WebControls.TextBox LastName_reg;
    protected global::System.Web.UI.WebControls.TextBox BirthDate_reg;
    protected global::System.Web.UI.WebControls.TextBox WorkingPlaceName_reg;
    protected global::System.Web.UI.WebControls.TextBox WorkingPlaceType_reg;
    protected global::System.Web.UI.WebControls.TextBox WorkingPlaceDescription_reg;
    protected global::System.Web.UI.WebControls.TextBox specilization_reg;
    protected global::System.Web.UI.WebControls.TextBox portofoliolink_reg;
    protected global::System.Web.UI.WebControls.TextBox yearsexperience_reg;
    protected global::System.Web.UI.WebControls.TextBox hiredate_reg;
    protected global::System.Web.UI.WebControls.TextBox workinghours_reg;
    protected global::System.Web.UI.WebControls.TextBox paymentrate_reg;
    protected global::System.Web.UI.WebControls.Button button2;
}
