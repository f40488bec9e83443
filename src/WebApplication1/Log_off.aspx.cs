/*
 * Log off clears the ID and CM session values, ID being the user id other pages pass to their
 * procedures, and then redirects to Welcome_Page.aspx; the other button only goes to Home.aspx.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

namespace WebApplication1
{

    public partial class Log_off : System.Web.UI.Page
    {
        protected void ButtonClicked(Object sender, EventArgs e)
        {
            Session["ID"] = null;
            Session["CM"] = null;
            Response.Redirect("Welcome_Page.aspx");
        }
        protected void Button1Clicked(Object sender, EventArgs e)
        {
            Response.Redirect("Home.aspx");
        }
    }
}
