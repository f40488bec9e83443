/*
 * Edit2's click runs the Edit_Comment stored procedure with the new comment text, the viewer id
 * from Session["ID"], the content id, and two typed times: the comment's last written time and the
 * updated one.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
namespace WebApplication1
{
    public partial class Edit_Comment : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void Edit2_Click(object sender, EventArgs e)
        {
            string connectionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString;
            using (SqlConnection con = new SqlConnection(connectionString))
            {
                con.Open();
                SqlCommand sc = new SqlCommand("Edit_Comment", con);
                sc.CommandType = System.Data.CommandType.StoredProcedure;
                sc.Parameters.Add(new SqlParameter("@comment_text", comment_text.Text));
                sc.Parameters.Add(new SqlParameter("@viewer_id", Session["ID"]));
                sc.Parameters.Add(new SqlParameter("@original_content_id", original_content_id.Text));
                // Both times are sent as the text typed, so their format must be one the server
                // can convert to the procedure's parameter types; otherwise ExecuteReader throws.
                sc.Parameters.Add(new SqlParameter("@last_written_time", last_written_time.Text));
                sc.Parameters.Add(new SqlParameter("@updated_written_time", updated_written_time.Text));
                using (SqlDataReader reader = sc.ExecuteReader())
                {

                }
                con.Close();
            }
        }
    }
}
