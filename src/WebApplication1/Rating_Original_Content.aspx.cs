/*
 * On button7's click, runs the Rating_Original_Content stored procedure with the typed content id,
 * the typed rating value and the viewer id from Session["ID"].
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

namespace WebApplication1
{
    public partial class Rating_Original_Content : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        protected void button7_Click1(object sender, EventArgs e)
        {
            string connectionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString;
            using (SqlConnection con = new SqlConnection(connectionString))
            {
                con.Open();
                SqlCommand sc = new SqlCommand("Rating_Original_Content", con);
                sc.CommandType = System.Data.CommandType.StoredProcedure;
                // The parameter is named @orignal_content_id. Stored procedure parameters bind by
                // name, so this spelling has to be the one the procedure declares.
                sc.Parameters.Add(new SqlParameter("@orignal_content_id", original_content_id.Text));
                sc.Parameters.Add(new SqlParameter("@rating_value", rating_value.Text));
                sc.Parameters.Add(new SqlParameter("@viewer_id", Session["ID"]));
                using (SqlDataReader reader = sc.ExecuteReader())
                {
                }
                con.Close();
            }
        }
    }
}
