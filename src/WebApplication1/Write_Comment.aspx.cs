/*
 * button6's click runs the Write_Comment stored procedure with the typed comment text, content id
 * and written time, plus the viewer id from Session["ID"].
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

namespace WebApplication1
{
    public partial class Write_Comment : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        protected void button6_Click(object sender, EventArgs e)
        {
            string connectionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString;
            using (SqlConnection con = new SqlConnection(connectionString))
            {
                con.Open();
                SqlCommand sc = new SqlCommand("Write_Comment", con);
                sc.CommandType = System.Data.CommandType.StoredProcedure;
                sc.Parameters.Add(new SqlParameter("@comment_text", comment_text.Text));
                sc.Parameters.Add(new SqlParameter("@viewer_id", Session["ID"]));
                sc.Parameters.Add(new SqlParameter("@original_content_id", original_content_id.Text));
                // written_time is whatever the user typed, sent as a string. The server converts
                // it to the procedure's parameter type, and a format it cannot read makes
                // ExecuteReader throw.
                sc.Parameters.Add(new SqlParameter("@written_time", written_time.Text));
                using (SqlDataReader reader = sc.ExecuteReader())
                {
                }
                con.Close();
            }
        }
    }
}
