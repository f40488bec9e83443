/*
 * Lists the signed-in contributor's content in a drop-down and deletes the chosen item. On the
 * first request only, Page_Load reads the Content rows whose contributer_id matches Session["ID"]
 * and adds one list item per row. Delete_Click sends the selected value to the Delete_Content
 * stored procedure. When a row is affected, it removes that item so the list matches the database.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Web.Configuration;
using System.Data.SqlClient;

  public partial class Delete_My_Content : System.Web.UI.Page
{
    string connectionString = WebConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString;



    protected void Page_Load(object sender, EventArgs e)
    {
        // the list keeps its items across postbacks in view state
        if (IsPostBack) return;
        SqlConnection con = new SqlConnection(connectionString);
        con.Open();
        SqlCommand cmd = new SqlCommand("Select * from Content where contributer_id=@id", con);
        cmd.Parameters.AddWithValue("@id", Session["ID"]);
        using (SqlDataReader rdr = cmd.ExecuteReader())
        {
            try
            {
                while (rdr.Read())
                {
                    // The loop steps seven columns at a time, so with seven columns it runs once
                    // per row with i = 0. Then i / 7 is 0 and each row is inserted at the top,
                    // which leaves the list in reverse reader order. Column 0 is the item value,
                    // and columns 1, 2, 4, 5 and 6 make up the label.
                    for (int i=0; i < rdr.FieldCount; i+=7)
                    {

                        drop.Items.Insert(i / 7, new ListItem("Link: " + rdr.GetValue(i+1) + "- Uploaded at: " + rdr.GetValue(i+2) + "- Category: " + rdr.GetValue(i + 4) + "- Subcategory: " + rdr.GetValue(i + 5) + "- Type: " + rdr.GetValue(i + 6), rdr.GetValue(i).ToString()));
                    }
                }
                rdr.Close();
            }
            catch (Exception)
            {
                Execution.Text = "An Error has Occured";
            }
        }
        con.Close();
    }

    protected void Delete_Click(object sender, EventArgs e)
    {
        SqlConnection con = new SqlConnection(connectionString);
        con.Open();
        SqlCommand cmd = new SqlCommand("Delete_Content", con);
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.Parameters.Add(new SqlParameter("@content_id", drop.SelectedValue));
        try
        {
            int rows = cmd.ExecuteNonQuery();
            // When zero rows are affected, the message says the content is already in filtering,
            // and the list item is left in place.
            if (rows > 0)
            {
                Execution.Text = "Success";
                drop.Items.Remove(drop.SelectedItem);
            }
            else
                Execution.Text = "This content started in the filtering process";

        }
        catch (Exception ex)
        {
            Execution.Text = ex.StackTrace;
        }
        con.Close();
    }
}
