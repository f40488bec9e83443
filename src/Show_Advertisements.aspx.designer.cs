public partial class Show_Advertisements
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.Label Execution;
    protected global::System.Web.UI.WebControls.Table table1;
    protected global::System.Web.UI.WebControls.DropDownList DropEvents;
    protected global::System.Web.UI.WebControls.Label EventsExecution;
    protected global::System.Web.UI.WebControls.DropDownList images;
    protected global::System.Web.UI.WebControls.DropDownList videos;
    protected global::System.Web.UI.WebControls.Image image1;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl videoo;
}
