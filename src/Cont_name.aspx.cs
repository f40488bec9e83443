/*
 * Looks up rows by a typed full name and shows them in a grid. On a button3 click, the FullName
 * text goes to the Search_Cont stored procedure as @fullname, the results are filled into a
 * DataTable, and that table is bound to GridView1. Nothing runs on page load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
public partial class Cont_name : System.Web.UI.Page

{
    protected void Page_Load(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Read from the DefaultConnection entry in web.config when the page object is created. If that
    /// entry is missing, the lookup returns null and reading ConnectionString throws at once.
    /// </summary>
    string connetionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString;

    public void button3_Click(Object sender, EventArgs args)
    {
      
       
        SqlConnection con;
        using (con = new SqlConnection(connetionString))
        {
            String fullname = FullName.Text;
            con.Open();
            SqlDataAdapter sqlda = new SqlDataAdapter("Search_Cont", con);
            sqlda.SelectCommand.CommandType = CommandType.StoredProcedure;
            sqlda.SelectCommand.Parameters.AddWithValue("@fullname", fullname);
            DataTable dta = new DataTable();
            sqlda.Fill(dta);
            GridView1.DataSource = dta;
            GridView1.DataBind();
        }
        con.Close();
    }
}
