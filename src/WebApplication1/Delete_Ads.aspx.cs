/*
 * On Delete's click, runs the Delete_Ads stored procedure with the typed ad id and the viewer id
 * from Session["ID"].
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

namespace WebApplication1
{
    public partial class Delete_Ads : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected void Delete_Click(object sender, EventArgs e)
        {
            string connectionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString;
            using (SqlConnection con = new SqlConnection(connectionString))
            {
                con.Open();
                SqlCommand sc = new SqlCommand("Delete_Ads", con);
                sc.CommandType = System.Data.CommandType.StoredProcedure;
                sc.Parameters.Add(new SqlParameter("@ad_id", Ad_id.Text));
                sc.Parameters.Add(new SqlParameter("@viewer_id", Session["ID"]));
                // No rows are read. An error raised by the procedure leaves this handler as a
                // SqlException after the using blocks have closed the reader and the connection.
                using (SqlDataReader reader = sc.ExecuteReader())
                {
                }
                con.Close();
            }
        }
    }
}
