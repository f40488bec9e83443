/*
 * Lets a contributor upload content. On first load, Page_Load fills the three drop-down lists from
 * the Content_Type, Category and Sub_Category tables. buttonClicked sends the chosen values, the
 * typed link and Session["ID"] to the Upload_Original_Content stored procedure and reports the
 * outcome in Execution.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;


namespace WebApplication1
{
    public partial class Upload_Original_Content : System.Web.UI.Page
    {

        private string connectionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString;

        public void buttonClicked(Object sender, EventArgs args)
        {
            SqlConnection con = new SqlConnection(connectionString);
            con.Open();
            SqlCommand sc = new SqlCommand("Upload_Original_Content", con);
            sc.CommandType = System.Data.CommandType.StoredProcedure;
            sc.Parameters.Add(new SqlParameter("@type_id", ContentType.SelectedValue));
            sc.Parameters.Add(new SqlParameter("@subcategory_name", subcategory_name.SelectedValue));
            // The blank entries added in Page_Load carry the text "null", so choosing one sends
            // that four-letter string rather than a database NULL.
            sc.Parameters.Add(new SqlParameter("@category_id", category_id.SelectedValue));
            sc.Parameters.Add(new SqlParameter("@contributor_id", Session["ID"]));
            sc.Parameters.Add(new SqlParameter("@link", link.Text));
            try
            {
                int x = sc.ExecuteNonQuery();
                // ExecuteNonQuery returns the count of affected rows; zero or less selects the
                // length message, while any exception selects the generic one below.
                Execution.Text = (x > 0) ? "Success" : "link should not have more than 50 characters, enter a valid input please";
            }
            catch (Exception)
            {
                Execution.Text = "Please enter a valid input";
            }
            con.Close();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // the lists keep their items across postbacks in view state
            if (IsPostBack) return;

            SqlConnection con = new SqlConnection(connectionString);
            con.Open();
            SqlCommand sc3 = new SqlCommand("select type from Content_Type", con);
            SqlDataReader reader3 = sc3.ExecuteReader();
            while (reader3.Read())
            {
                for (int i = 0; i < reader3.FieldCount; i++)
                {
                    // The query has one column, so i is always 0 and each type is inserted at the
                    // top, reversing the query's order; the (string) cast throws if a value is
                    // DBNull.
                    ContentType.Items.Insert(i, new ListItem((string)reader3.GetValue(i), (string)reader3.GetValue(i)));

                }
            }
            reader3.Close();
            SqlCommand sc = new SqlCommand("select type from Category", con);
            SqlDataReader reader = sc.ExecuteReader();
            category_id.Items.Add(new ListItem(" ", "null"));
            while (reader.Read())
            {
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    // Inserting at i + 1, which is 1, keeps the blank entry first and puts each
                    // later row directly under it, so categories also appear in reverse order.
                    category_id.Items.Insert(i + 1, new ListItem((string)reader.GetValue(i), (string)reader.GetValue(i)));
                }
            }
            reader.Close();
            SqlCommand sc2 = new SqlCommand("select * from Sub_Category", con);
            SqlDataReader reader2 = sc2.ExecuteReader();
            subcategory_name.Items.Add(new ListItem(" ", "null"));
            while (reader2.Read())
            {
                for (int i = 0; i < reader2.FieldCount; i = i + 2)
                {
                    // Columns are taken in pairs: a row ("A", "B") becomes the text "A - B" with
                    // the value "B", which buttonClicked sends as @subcategory_name.
                    subcategory_name.Items.Insert(i + 1, new ListItem(reader2.GetValue(i) + " - " + reader2.GetValue(i + 1), (string)reader2.GetValue(i + 1)));

                }
            }
            reader2.Close();
            con.Close();
        }


    }
}
