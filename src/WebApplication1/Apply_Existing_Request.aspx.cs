/*
 * When button3 is clicked, runs the Apply_Existing_Request stored procedure for the viewer in
 * Session["ID"] and the content id typed into original_content_id.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

namespace WebApplication1
{
    public partial class Apply_Existing_Request : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        protected void button3_Click(object sender, EventArgs e)
        {
            string connectionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString;
            using (SqlConnection con = new SqlConnection(connectionString))
            {
                con.Open();
                SqlCommand sc = new SqlCommand("Apply_Existing_Request", con);
                sc.CommandType = System.Data.CommandType.StoredProcedure;
                sc.Parameters.Add(new SqlParameter("@viewer_id", Session["ID"]));
                sc.Parameters.Add(new SqlParameter("@original_content_id", original_content_id.Text));
                // The reader only executes the procedure and is disposed unread; the using blocks
                // release the reader and the connection even if the call throws.
                using (SqlDataReader reader = sc.ExecuteReader())
                {
                }
                con.Close();
            }
        }
    }
}
