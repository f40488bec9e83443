namespace Staff
{
    public partial class Delete_Comment
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Table CommentsTable;

        protected global::System.Web.UI.WebControls.DropDownList Contributer_Email;

        protected global::System.Web.UI.WebControls.Button button1;

        protected global::System.Web.UI.WebControls.DropDownList Content_Date;

        protected global::System.Web.UI.WebControls.Button button2;

        protected global::System.Web.UI.WebControls.DropDownList Comment_Viewer;

        protected global::System.Web.UI.WebControls.Button button4;

        protected global::System.Web.UI.WebControls.DropDownList Comment_Date;

        protected global::System.Web.UI.WebControls.Button button5;

        protected global::System.Web.UI.WebControls.Button button3;

        protected global::System.Web.UI.WebControls.Button button;
    }
}
