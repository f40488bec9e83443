/*
 * Lets the signed-in contributor send a message to a chosen viewer and list the messages
 * exchanged. Page_Load fills the viewer list once, with viewer IDs as the item values.
 * buttonClicked stamps the message with the database server's current time and calls Send_Message
 * with sender type 0. Show_Click calls Show_Message for the session's contributor and renders the
 * rows, labelling sender type 0 as Sent. The session entry ID must hold the contributor's ID
 * before either handler runs.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;
public partial class send_Message : System.Web.UI.Page
{

    private string connectionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString;
    public void buttonClicked(object sender, EventArgs args)
    {
        SqlConnection con = new SqlConnection(connectionString);
        con.Open();
        SqlCommand command = new SqlCommand("Send_Message", con);
        command.CommandType = CommandType.StoredProcedure;
        DateTime messageTime;

        // The timestamp comes from the database server's clock, not the web server's. This query
        // runs outside the try below, so a failure here leaves the handler with an exception.
        SqlCommand comm = new SqlCommand("SELECT CURRENT_TIMESTAMP", con);
        using (SqlDataReader reader = comm.ExecuteReader())
        {
            reader.Read();

            // CURRENT_TIMESTAMP returns a datetime, so the value unboxes directly to DateTime.
            messageTime = (DateTime)reader.GetValue(0);
        }


        command.Parameters.Add(new SqlParameter("@msg_text", message.Text));
        command.Parameters.Add(new SqlParameter("@viewer_id", viewer_id.SelectedValue));
        command.Parameters.Add(new SqlParameter("@contributor_id", Session["ID"]));
        // Sender type 0 marks a message sent by the contributor; Show_Click shows that value as
        // Sent.
        command.Parameters.Add(new SqlParameter("@sender_type", "0"));
        command.Parameters.Add(new SqlParameter("@sent_at", messageTime));


        try
        {


            int res = command.ExecuteNonQuery();
            // The hint text appears for any zero-row result, not only for the two causes it names.
            Execution.Text = res > 0 ? "Success" : "The message should be maximum 50 characters and the viewer should be correct";
        }
        catch (Exception exp)
        {
            Execution.Text = "Error         " + exp.Message;
        }

        con.Close();
    }

    /// <summary>
    /// This fills the viewer list on the first load; postbacks keep it in view state. The selected
    /// value read in buttonClicked is the viewer ID.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (IsPostBack) return;
        SqlConnection con = new SqlConnection(connectionString);
        
        con.Open();
        // The name is NULL whenever any of its three parts is NULL, and it then shows as empty
        // text.
        SqlCommand command_viewers = new SqlCommand("select Viewer.ID, email, first_name +' ' +middle_name+' '+last_name as name from [user] inner join Viewer  on [user].id=Viewer.id", con);
        using (SqlDataReader reader = command_viewers.ExecuteReader())
        {
            // The try sits inside the using block, so the reader is disposed even when reading
            // fails.
            try
            {
                while (reader.Read())
                {
                    // The query has three columns, so the stride of seven gives one pass per row,
                    // with i = 0, and i + 1 and i + 2 stay in range.
                    for (int i = 0; i < reader.FieldCount; i += 7)
                    {
                        // Each viewer is inserted at index 0, so the list ends up in reverse
                        // reader order.
                        viewer_id.Items.Insert(i / 7, new ListItem("Name: " + reader.GetValue(i + 2) + " - Email: " + reader.GetValue(i + 1), reader.GetValue(i) + ""));

                    }

                }
                reader.Close();
            }
            catch (Exception)
            {
                Execution.Text = "An Error Occured";
            }
        }
        con.Close();
    }

    protected void Show_Click(object sender, EventArgs e)
    {
        SqlConnection con = new SqlConnection(connectionString);
        con.Open();
        SqlCommand command = new SqlCommand("Show_Message", con);
        command.CommandType = CommandType.StoredProcedure;
        command.Parameters.Add(new SqlParameter("@contributor_id", Session["ID"]));



        try
        {
            string res = "";
            using (SqlDataReader reader = command.ExecuteReader())
            {
                // Reading Label
                TableRow row = new TableRow();
                TableCell cell = new TableCell(); cell.Text = "Sent at"; row.Cells.Add(cell);
                TableCell cell2 = new TableCell(); cell2.Text = "Viewer"; row.Cells.Add(cell2);
                TableCell cell3 = new TableCell(); cell3.Text = "Sent/Recieved"; row.Cells.Add(cell3);
                TableCell cell4 = new TableCell(); cell4.Text = "Message"; row.Cells.Add(cell4);
                TableCell cell5 = new TableCell(); cell5.Text = "read status"; row.Cells.Add(cell5);
                TableCell cell6 = new TableCell(); cell6.Text = "read_at"; row.Cells.Add(cell6);
                table1.Rows.Add(row);

                // Reading Result View
                while (reader.Read())
                {

                    // The stride of seven matches a seven-column row, giving one pass per message.
                    for (int i = 0; i < reader.FieldCount; i += 7)
                    {

                        // New Row To Display
                        TableRow row1 = new TableRow();
                        TableCell cell1 = new TableCell(); cell1.Text = HttpUtility.HtmlEncode(reader.GetValue(i) + "   |"); row1.Cells.Add(cell1);
                        TableCell cell22 = new TableCell(); cell22.Text = HttpUtility.HtmlEncode(reader.GetValue(i + 2) + "   |"); row1.Cells.Add(cell22);
                        // Column 3 is the sender type; 0 means the contributor sent the message.
                        TableCell cell32 = new TableCell(); cell32.Text = Convert.ToInt32(reader.GetValue(i + 3)) == 0 ? "Sent" : "Recieved   |"; row1.Cells.Add(cell32);
                        TableCell cell42 = new TableCell(); cell42.Text = HttpUtility.HtmlEncode(reader.GetValue(i + 5) + "   |"); row1.Cells.Add(cell42);
                        // This cell shows the raw read-status column 6.
                        TableCell cell52 = new TableCell(); cell52.Text = HttpUtility.HtmlEncode(reader.GetValue(i + 6) + "   |"); row1.Cells.Add(cell52);
                        // When column 6 is 0 the message counts as unread; otherwise the read time
                        // from column 4 is shown.
                        TableCell cell62 = new TableCell(); cell62.Text = Convert.ToInt32(reader.GetValue(i + 6)) == 0 ? "Not yet Read" : HttpUtility.HtmlEncode(reader.GetValue(i + 4) + "   |"); row1.Cells.Add(cell62);
                        table1.Rows.Add(row1);


                        // This appends column 0 of the current row; res only decides which message
                        // shows below.
                        res = res + reader.GetValue(0) + " " + Environment.NewLine;


                    }

                }
                reader.Close();

            }
            Execution.Text = res.Equals("") ? "There are no Messages" : "Success";


        }

        catch (Exception ex) { Execution.Text = ex.Message + "   There are no Messages"; }
        // This is reached even after an error, because the catch above only sets the label.
        con.Close();
    }
}
