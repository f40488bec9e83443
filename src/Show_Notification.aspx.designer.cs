public partial class Show_Notification
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.Button Button1;
    protected global::System.Web.UI.WebControls.Button Button2;
    protected global::System.Web.UI.WebControls.Label RequestExecution;
    protected global::System.Web.UI.WebControls.Table table1;
    protected global::System.Web.UI.WebControls.Label EventsExecution;
    protected global::System.Web.UI.WebControls.Table table2;
    protected global::System.Web.UI.WebControls.DropDownList DropEvents;
    protected global::System.Web.UI.WebControls.Button media;
    protected global::System.Web.UI.WebControls.DropDownList images;
    protected global::System.Web.UI.WebControls.Button SImage;
    protected global::System.Web.UI.WebControls.DropDownList videos;
    protected global::System.Web.UI.WebControls.Button SVideo;
    protected global::System.Web.UI.WebControls.Image image1;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl videoo;
}
