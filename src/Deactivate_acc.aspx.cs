/*
 * Lets the signed-in user deactivate their account or go back. ButtonClicked passes the id from
 * Session["ID"] to the Deactivate_Profile stored procedure, then redirects to Welcome_Page.aspx.
 * Button1Clicked just returns to Home.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;

public partial class Deactivate_acc : System.Web.UI.Page
{
    string connetionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString;
    protected void ButtonClicked(object sender, EventArgs e)
    {
        SqlConnection conn2 = new SqlConnection(connetionString);
        conn2.Open();
        SqlCommand cmd = new SqlCommand("Deactivate_Profile", conn2);
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.Parameters.Add(new SqlParameter("@user_id",Session["ID"]));
        cmd.ExecuteReader();
        conn2.Close();
        // Redirect ends the response here, so the page does not render after the procedure call.
        Response.Redirect("Welcome_Page.aspx");

    }

    protected void Button1Clicked(object sender, EventArgs e)
    {

        Response.Redirect("Home.aspx");
    }

   
}
