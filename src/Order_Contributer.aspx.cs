/*
 * Shows the result of the Order_Cont stored procedure in GridView1 on every request, postbacks
 * included. It fills a DataTable and binds it, and the procedure takes no parameters.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;

public partial class Order_Contributer : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        SqlConnection con;
        using (con = new SqlConnection(connetionString))
        {
            con.Open();
            SqlDataAdapter sqlda = new SqlDataAdapter("Order_Cont", con);
            sqlda.SelectCommand.CommandType = CommandType.StoredProcedure;
            DataTable dta = new DataTable();
            sqlda.Fill(dta);
            GridView1.DataSource = dta;
            GridView1.DataBind();
        }
        con.Close();
    }
    /// <summary>
    /// Field initialisers run before Page_Load, so the connection string is set even though it is
    /// declared below.
    /// </summary>
    string connetionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString;
}
