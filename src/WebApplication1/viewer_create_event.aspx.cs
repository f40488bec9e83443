/*
 * On button2's click, runs the Viewer_Create_Event stored procedure with the typed city, date and
 * time, description, entertainer and location, together with the viewer id from Session["ID"].
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

namespace WebApplication1
{
    public partial class viewer_create_event : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        protected void button2_Click(object sender, EventArgs e)
        {
            string connectionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString;
            using (SqlConnection con = new SqlConnection(connectionString))
            {
                con.Open();
                SqlCommand sc = new SqlCommand("Viewer_Create_Event", con);
                sc.CommandType = System.Data.CommandType.StoredProcedure;
                sc.Parameters.Add(new SqlParameter("@city", City.Text));
                // event_date_time is sent as typed text and converted on the server, so a date it
                // cannot read makes ExecuteReader throw.
                sc.Parameters.Add(new SqlParameter("@event_date_time", event_date_time.Text));
                sc.Parameters.Add(new SqlParameter("@description", description.Text));
                // Parameters bind by name, so the spelling @entartainer must be the one the
                // procedure declares, while the order of these Add calls does not matter.
                sc.Parameters.Add(new SqlParameter("@entartainer", entartainer.Text));
                sc.Parameters.Add(new SqlParameter("@viewer_id", Session["ID"]));
                sc.Parameters.Add(new SqlParameter("@location", location.Text));
                using (SqlDataReader reader = sc.ExecuteReader())
                {
                }
                con.Close();
            }
        }
    }
}
