namespace WebApplication1
{
    public partial class Upload_Original_Content
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.DropDownList ContentType;
        protected global::System.Web.UI.WebControls.DropDownList category_id;
        protected global::System.Web.UI.WebControls.DropDownList subcategory_name;
        protected global::System.Web.UI.WebControls.TextBox link;
        protected global::System.Web.UI.WebControls.Button button;
        protected global::System.Web.UI.WebControls.Label Execution;
    }
}
