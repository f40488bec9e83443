/*
 * A hub page: most handlers simply redirect to another page. SwitchComponent asks the
 * usertypecheck stored procedure for the user's work type, using Session["ID"], and reads it from
 * the @work output parameter. It picks the destination page from that value. For types 3 and 2, it
 * also stores a flag in Session["CM"] before going to Profile.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
public partial class home : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
  
    }
    public void button2Clicked(Object sender, EventArgs args)
    {
        Response.Redirect("Original.aspx");
    }
    public void button3Clicked(Object sender, EventArgs args)
    {
        Response.Redirect("Cont_name.aspx");
    }
    public void button4Clicked(Object sender, EventArgs args)
    {
        Response.Redirect("Order_Contributer.aspx");
    }
    public void button5Clicked(Object sender, EventArgs args)
    {
        Response.Redirect("Edit_Info.aspx");
    }
    public void button7Clicked(Object sender, EventArgs args)
    {
        Response.Redirect("OriginalCont_search.aspx");
    }
    public void button6Clicked(Object sender, EventArgs args)
    {
        Response.Redirect("Deactivate_Acc.aspx");
    }

    public void Log_off(Object sender, EventArgs args)
    {
        Response.Redirect("Log_Off.aspx");
    }

    string connetionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString;
    /// <summary>
    /// Mapping: 3 sets CM false and 2 sets CM true, both going to Profile.aspx. 1 goes to
    /// viewer_page.aspx and 0 to Contributor_Page.aspx. Any other value matches no branch, so the
    /// page just renders again after the postback.
    /// </summary>
    public void SwitchComponent(Object sender, EventArgs args)
    {
  
        SqlConnection conn2 = new SqlConnection(connetionString);

        SqlCommand cmd = new SqlCommand("usertypecheck", conn2);
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.Parameters.Add(new SqlParameter("@user_id", Session["ID"]));
        cmd.Parameters.Add("@work", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.Output;
        conn2.Open();
        // The reader is disposed unread so that @work receives its value before it is read below.
        using (var result = cmd.ExecuteReader())
        {
        }
        // output parameters are set once the reader is closed
        int Worktype = Convert.ToInt32(cmd.Parameters["@work"].Value);
        conn2.Close();
        if (Worktype == 3)
        {
           
            Session["CM"] = false;
            Response.Redirect("Profile.aspx");
           
        }
        else if (Worktype == 2)
        {
            Session["CM"] = true;
            Response.Redirect("Profile.aspx");
         
        }
        else if (Worktype == 1)
        {
            Response.Redirect("viewer_page.aspx");
        }
        else if(Worktype == 0)
        {
            Response.Redirect("Contributor_Page.aspx");
        }
    }


}
