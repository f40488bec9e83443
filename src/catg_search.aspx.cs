/*
 * Searches content by type name and category name. button3_Click sends both textbox values to the
 * Original_Content_Search stored procedure and binds the rows to GridView1. Page_Load and
 * Searchoriginal have empty bodies.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
public partial class original : System.Web.UI.Page

{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Empty body, so a control wired to it causes nothing beyond the postback.
    /// </summary>
    public void Searchoriginal(Object sender, EventArgs args)
    {
       
    }

   
    string connetionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString;

    protected void button3_Click(object sender, EventArgs e)
    {
        SqlConnection con;
        using (con = new SqlConnection(connetionString))
        {
        String Typename = Type_of_Content.Text;
        String Catname = Category_name.Text;
            con.Open();
        SqlDataAdapter sqlda = new SqlDataAdapter("Original_Content_Search", con);
        sqlda.SelectCommand.CommandType = CommandType.StoredProcedure;
        // AddWithValue sends an empty string, not NULL, when a box is left blank.
        sqlda.SelectCommand.Parameters.AddWithValue("@typename", Typename);
        sqlda.SelectCommand.Parameters.AddWithValue("@categoryname", Catname);
            DataTable dta = new DataTable();
        sqlda.Fill(dta);
        GridView1.DataSource =  dta;
        GridView1.DataBind();
        }
       
        con.Close();
    }
}
