/*
 * Lets the signed-in user view and change single fields of their own [user] row. ButtonClicked and
 * Button1Clicked to Button5Clicked each write one textbox (email, password, first, middle and last
 * name, birth date) into its column for the row whose id is Session["ID"]. Each then echoes the
 * value back. Button6Clicked to Button11Clicked each reload one column of that row, by position,
 * into the same textbox, so a value can be loaded, edited and saved. Each handler opens its own
 * connection; the handlers share only the connection string and Session["ID"].
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;

public partial class Edit_info : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }

    string connetionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString;
    /// <summary>
    /// The value is parameterised, so it is stored exactly as typed, quotes included. An empty box
    /// writes an empty string, not NULL.
    /// </summary>
    public void ButtonClicked(object sender, EventArgs args)
    {
        string Email = email_reg.Text;
        SqlConnection conn2 = new SqlConnection(connetionString);
        conn2.Open();
        SqlCommand cmd = new SqlCommand("update [user] set email=@value where id=@id", conn2);
        cmd.Parameters.AddWithValue("@value", Email);
        cmd.Parameters.AddWithValue("@id", Session["ID"]);
        // HtmlEncode stops markup typed into the box from being rendered as HTML in the response.
        Response.Write("Email Updated/n"+ HttpUtility.HtmlEncode(Email));
        // ExecuteReader runs the UPDATE and its reader is never read. If Session["ID"] matches no
        // id, no row changes and nothing reports it.
        cmd.ExecuteReader();
        conn2.Close();
    }
    /// <summary>
    /// Same steps as the email update, applied to the password column. The new value is stored as
    /// entered and echoed HTML-encoded.
    /// </summary>
    public void Button1Clicked(object sender, EventArgs args)
    {
        string Pass = password_reg.Text;
        SqlConnection conn2 = new SqlConnection(connetionString);
        conn2.Open();
        SqlCommand cmd = new SqlCommand("update [user] set password=@value where id=@id", conn2);
        cmd.Parameters.AddWithValue("@value", Pass);
        cmd.Parameters.AddWithValue("@id", Session["ID"]);
        Response.Write("Password Updated/n" + HttpUtility.HtmlEncode(Pass));
        cmd.ExecuteReader();
        conn2.Close();
    }

    /// <summary>
    /// Same pattern for first_name: an empty box stores an empty string.
    /// </summary>
    public void Button2Clicked(object sender, EventArgs args)
    {
        string FName = FirstName_reg.Text;
       SqlConnection conn2 = new SqlConnection(connetionString);
        conn2.Open();
        SqlCommand cmd = new SqlCommand("update [user] set first_name=@value where id=@id", conn2);
        cmd.Parameters.AddWithValue("@value", FName);
        cmd.Parameters.AddWithValue("@id", Session["ID"]);
        Response.Write("First Name Updated/n"+ HttpUtility.HtmlEncode(FName));
        cmd.ExecuteReader();
        conn2.Close();
    }

    /// <summary>
    /// Same pattern for middle_name.
    /// </summary>
    public void Button3Clicked(object sender, EventArgs args)
    {
        string MName = MiddleName_reg.Text;
       SqlConnection conn2 = new SqlConnection(connetionString);
        conn2.Open();
        SqlCommand cmd = new SqlCommand("update [user] set middle_name=@value where id=@id", conn2);
        cmd.Parameters.AddWithValue("@value", MName);
        cmd.Parameters.AddWithValue("@id", Session["ID"]);
        Response.Write("Middle Name Updated/n"+ HttpUtility.HtmlEncode(MName)); 
        cmd.ExecuteReader();
        conn2.Close();
    }
    /// <summary>
    /// Same pattern for last_name.
    /// </summary>
    public void Button4Clicked(object sender, EventArgs args)
    {
        string LastName = LastName_reg.Text;
       SqlConnection conn2 = new SqlConnection(connetionString);
        conn2.Open();
        SqlCommand cmd = new SqlCommand("update [user] set last_name=@value where id=@id", conn2);
        cmd.Parameters.AddWithValue("@value", LastName);
        cmd.Parameters.AddWithValue("@id", Session["ID"]);
        Response.Write("Last Name Updated/n"+ HttpUtility.HtmlEncode(LastName)); 
        cmd.ExecuteReader();
        conn2.Close();
    }

    /// <summary>
    /// The birth date is sent as text, so any conversion to the column's type happens on the
    /// server. Text the column cannot accept makes the command throw.
    /// </summary>
    public void Button5Clicked(object sender, EventArgs args)
    {
        string BDate = BirthDate_reg.Text;
        SqlConnection conn2 = new SqlConnection(connetionString);
        conn2.Open();
        SqlCommand cmd = new SqlCommand("update [user] set birth_date=@value where id=@id", conn2);
        cmd.Parameters.AddWithValue("@value", BDate);
        cmd.Parameters.AddWithValue("@id", Session["ID"]);
        Response.Write("Birth Date Updated/n"+ HttpUtility.HtmlEncode(BDate)); 
        cmd.ExecuteReader();
        conn2.Close();
    }

    /// <summary>
    /// Reads the email back by column position: index 1 of select *. The order of the columns in
    /// [user] therefore decides which field appears.
    /// </summary>
    public void Button6Clicked(object sender, EventArgs args)
    {
        SqlConnection conn2 = new SqlConnection(connetionString);
        conn2.Open();
        SqlCommand cmd2 = new SqlCommand("select * from [user] where id=@id", conn2);
        cmd2.Parameters.AddWithValue("@id", Session["ID"]);
        SqlDataReader rdr = cmd2.ExecuteReader();
        // If no row matches, the loop body never runs and the textbox keeps its current text. With
        // several matches, the last row wins.
        while (rdr.Read())
        {
            email_reg.Text = rdr.GetValue(1).ToString();
        }

        rdr.Close();
        conn2.Close();
    }

    /// <summary>
    /// Column 7 of the row is taken as the password.
    /// </summary>
    public void Button7Clicked(object sender, EventArgs args)
    {
        SqlConnection conn2 = new SqlConnection(connetionString);
        conn2.Open();
        SqlCommand cmd2 = new SqlCommand("select * from [user] where id=@id", conn2);
        cmd2.Parameters.AddWithValue("@id", Session["ID"]);
        SqlDataReader rdr = cmd2.ExecuteReader();
        while (rdr.Read())
        {
            password_reg.Text = rdr.GetValue(7).ToString();
        }

        rdr.Close();
        conn2.Close();
    }

    /// <summary>
    /// Column 2 is taken as the first name; otherwise this works like Button6Clicked.
    /// </summary>
    public void Button8Clicked(object sender, EventArgs args)
    {
        SqlConnection conn2 = new SqlConnection(connetionString);
        conn2.Open();
        SqlCommand cmd2 = new SqlCommand("select * from [user] where id=@id", conn2);
        cmd2.Parameters.AddWithValue("@id", Session["ID"]);
        SqlDataReader rdr = cmd2.ExecuteReader();
        while (rdr.Read())
        {
            FirstName_reg.Text = rdr.GetValue(2).ToString();
        }
        rdr.Close();
        conn2.Close();
    }
    /// <summary>
    /// Column 3 is taken as the middle name.
    /// </summary>
    public void Button9Clicked(object sender, EventArgs args)
    {
        SqlConnection conn2 = new SqlConnection(connetionString);
        conn2.Open();
        SqlCommand cmd2 = new SqlCommand("select * from [user] where id=@id", conn2);
        cmd2.Parameters.AddWithValue("@id", Session["ID"]);
        SqlDataReader rdr = cmd2.ExecuteReader();
        while (rdr.Read())
        {
            MiddleName_reg.Text = rdr.GetValue(3).ToString();
        }
        rdr.Close();
        conn2.Close();
    }
    /// <summary>
    /// Column 4 is taken as the last name.
    /// </summary>
    public void Button10Clicked(object sender, EventArgs args)
    {
        SqlConnection conn2 = new SqlConnection(connetionString);
        conn2.Open();
        SqlCommand cmd2 = new SqlCommand("select * from [user] where id=@id", conn2);
        cmd2.Parameters.AddWithValue("@id", Session["ID"]);
        SqlDataReader rdr = cmd2.ExecuteReader();
        while (rdr.Read())
        {
            LastName_reg.Text = rdr.GetValue(4).ToString();
        }
        rdr.Close();
        conn2.Close();
    }

    /// <summary>
    /// Column 5 is taken as the birth date. If it holds a date value, ToString formats it in the
    /// server's current culture and includes a time part.
    /// </summary>
    public void Button11Clicked(object sender, EventArgs args)
    {
        SqlConnection conn2 = new SqlConnection(connetionString);
        conn2.Open();
        SqlCommand cmd2 = new SqlCommand("select * from [user] where id=@id", conn2);
        cmd2.Parameters.AddWithValue("@id", Session["ID"]);
        SqlDataReader rdr = cmd2.ExecuteReader();
        while (rdr.Read())
        {
            BirthDate_reg.Text = rdr.GetValue(5).ToString();
        }
        rdr.Close();
        conn2.Close();
    }
}
