/*
 * Searches original content by contributor name in two round trips. First, the view_us stored
 * procedure turns the typed name, or NULL for an empty box, into a contributor id through the @id
 * output parameter. Then Show_Original_Content receives that id, or NULL when the box is blank or
 * only whitespace, and its rows are bound to GridView1.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;

public partial class OrginalCont_search : System.Web.UI.Page
{
    protected void ButtonClicked(object sender, EventArgs e)
    {
        SqlConnection con;
        SqlConnection conn2;
        int ID;
        string Name = contributor_reg.Text;
        using (conn2 = new SqlConnection(connetionString))
        {
            conn2.Open();
            SqlCommand cmd = new SqlCommand("view_us", conn2);
            cmd.CommandType = CommandType.StoredProcedure;
            if (Name.Length == 0)
            {
                cmd.Parameters.Add(new SqlParameter("@fullname", DBNull.Value));
            }
            else
            {
                cmd.Parameters.Add(new SqlParameter("@fullname", Name));
            }
            cmd.Parameters.Add("@id", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.Output;
            // The reader is opened and disposed unread, because output parameters are filled only
            // once it is closed.
            using (cmd.ExecuteReader())
            {
            }
            object IdValue = cmd.Parameters["@id"].Value;
            // A NULL output becomes 0, and 0 is still sent as @contributor_id whenever the box
            // held non-blank text.
            ID = IdValue == DBNull.Value ? 0 : Convert.ToInt32(IdValue);
            conn2.Close();
        }

                using (con = new SqlConnection(connetionString))
        {
                    con.Open();
            SqlDataAdapter sqlda = new SqlDataAdapter("Show_Original_Content", con);
            sqlda.SelectCommand.CommandType = CommandType.StoredProcedure;
            // This test differs from the one above. A box holding only spaces passes the spaces to
            // view_us, but sends NULL here.
            if (String.IsNullOrWhiteSpace(contributor_reg.Text))
            {
                sqlda.SelectCommand.Parameters.AddWithValue("@contributor_id", DBNull.Value);
            }
            else
            {
                sqlda.SelectCommand.Parameters.AddWithValue("@contributor_id", ID);
            }
            DataTable dta = new DataTable();
            sqlda.Fill(dta);
            GridView1.DataSource = dta;
            GridView1.DataBind();
                    con.Close();

        }
    }

    string connetionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString;
}
