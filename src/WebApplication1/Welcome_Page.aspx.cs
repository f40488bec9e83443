/*
 * Start page with two buttons that only redirect: buttonClicked goes to Login_User.aspx and
 * button1Clicked goes to User_reg.aspx; nothing is read or stored.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;


namespace WebApplication1
{
    public partial class Welcome_page : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        public void buttonClicked(Object sender, EventArgs args)
        {
            Response.Redirect("Login_User.aspx");
        }
        public void button1Clicked(Object sender, EventArgs args)
        {
            Response.Redirect("User_reg.aspx");
        }
    }
}
