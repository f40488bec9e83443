/*
 * Shows every content type in a table and lets staff add a new one through the Staff_Create_Type
 * procedure. The table is rebuilt on each load. After a successful add, the page redirects to
 * itself so the fresh load lists the new type.
 */
using System;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


namespace Staff
{
    public partial class CreateType : System.Web.UI.Page
    {
        private string connetionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString;
        private String SuccessMessage = "window.onload=function(){ alert('Added Successfully! please refresh the page');}";
        private String ErrorMessage = "window.onload=function(){ alert('Try again please!');}";

        /// <summary>
        /// Runs on every request, postbacks included, because rows added to a Table in code are not
        /// kept across postbacks.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            SqlConnection con = new SqlConnection(connetionString);
            con.Open();


            SqlCommand cmd;
            String query;
            query = "select * from Content_type";
            cmd = new SqlCommand(query, con);
            using (SqlDataReader reader = cmd.ExecuteReader())
            {
                TableRow tr = new TableRow();
                TableCell tr1 = new TableCell();
                tr1.Text = "Type:  ";
                tr.Cells.Add(tr1);

                typeTable.Rows.Add(tr);

                while (reader.Read())
                {
                    // The inner loop runs once per result column, and each pass adds a row showing
                    // column 0. A one-column result gives one row per type, while an n-column
                    // result repeats each type n times.
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        TableRow tRow = new TableRow();
                        TableCell tr2 = new TableCell();
                        tr2.Text = reader.GetValue(0) + " ";
                        tRow.Cells.Add(tr2);

                        typeTable.Rows.Add(tRow);
                    }
                }
                reader.Close();
            }
            con.Close();
        }

        public void Create_Type(Object sender, EventArgs args)
        {
            try
            {
                String Crt_Type = type.Text;


                using (SqlConnection con = new SqlConnection(connetionString))
                {
                    con.Open();
                    SqlCommand cmd = new SqlCommand("Staff_Create_Type", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add(new SqlParameter("@type_name", Crt_Type));
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        ClientScript.RegisterStartupScript(this.GetType(), "SuccessMessage", this.SuccessMessage, true);
                        reader.Close();

                    }

                    con.Close();
                }
                // The redirect issues a new GET for this page, so Page_Load lists the types again,
                // including the new one.
                Response.Redirect("CreateType.aspx");
            }
            catch (Exception)
            {
                ClientScript.RegisterStartupScript(this.GetType(), "Error", this.ErrorMessage, true);
            }
        }

        public void Redirect(Object sender, EventArgs args)
        {
            Response.Redirect("Profile.aspx");
        }
    }
}
