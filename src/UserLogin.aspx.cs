/*
 * Signs a user in by email and password. button1Clicked passes both to the User_login stored
 * procedure and reads the id from the @user_id output parameter. It stores that id in
 * Session["ID"] for the other pages. A positive id is sent to Home.aspx; otherwise the page
 * registers a startup script that shows an alert.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;

public partial class Login_User : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
   
    string connetionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString;

    public void button1Clicked(Object sender, EventArgs args)
    {
       string Email = Email_Login.Text;
        string Password = Password_Login.Text;


        SqlConnection conn2 = new SqlConnection(connetionString);
        conn2.Open();
        SqlCommand cmd = new SqlCommand("User_login", conn2);
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.Parameters.Add(new SqlParameter("@email", Email));
        cmd.Parameters.Add(new SqlParameter("@password", Password));
        cmd.Parameters.Add("@user_id", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.Output;
        using (var result = cmd.ExecuteReader())
        {
        }
        // output parameters are set once the reader is closed
        int Id = Convert.ToInt32(cmd.Parameters["@user_id"].Value);
        // Session["ID"] is set before the id is checked, so a failed login also overwrites any
        // earlier value.
        Session["ID"] = Id;
        Response.Write(Session["ID"]);
        conn2.Close();
        if (Id > 0)
            Response.Redirect("Home.aspx");
        else
        {   
            // The script is emitted only when the page renders, which happens here because no
            // redirect ended the response.
            ClientScript.RegisterStartupScript(GetType(), "ErrorMessage", ErrorMessage, true);
        }
    }
    string ErrorMessage = "window.onload=function(){ alert('Invalid inputs please check again!!!!!!!!!!');}";
}
