/*
 * Shows the logged-in user's notifications in two tables and lets them browse the photo and video
 * links of an event. Button1_Click and Button2_Click both run the Show_Notification stored
 * procedure for Session["ID"]. It returns a first result set of three-column rows, drawn into
 * table1, and a second of seven-column rows, drawn into table2. Button2_Click also fills
 * DropEvents from the seven-column rows, with column 1 as each item's value. media_Click reads
 * that value to fill images and videos with links, and SImage_Click and SVideo_Click show the link
 * picked there, so each step reads a list that the step before it filled.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Configuration;
public partial class Show_Notification : System.Web.UI.Page
{
    /// <summary>
    /// Read from the DefaultConnection configuration entry; the three handlers that query the
    /// database each open their own connection with it.
    /// </summary>
    private string connectionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString;
    protected void Page_Load(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Adds a header row to each table before any data, turns each matching row of the two result
    /// sets into a table row, then sets the two labels by whether each set gave any row.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        SqlConnection con = new SqlConnection(connectionString);
        con.Open();
        SqlCommand sc = new SqlCommand("Show_Notification", con);
        sc.CommandType = System.Data.CommandType.StoredProcedure;
        sc.Parameters.Add(new SqlParameter("@user_id", Session["ID"]));
        try
        {
            bool valid = false;
            bool valid2 = false;
            using (SqlDataReader reader = sc.ExecuteReader())
            {
                TableRow tableRow = new TableRow();
                TableCell tableCell = new TableCell();
                tableCell.Text = "Sent at";
                tableRow.Cells.Add(tableCell);
                TableCell tableCell2 = new TableCell();
                tableCell2.Text = "Information";
                tableRow.Cells.Add(tableCell2);

                // Six header cells, matching the six cells each seven-column row produces from
                // columns 0 and 2 to 6; column 1 is not shown.
                TableRow tableRow2 = new TableRow();
                TableCell tableCell3 = new TableCell();
                tableCell3.Text = "Sent at";
                tableRow2.Cells.Add(tableCell3);
                TableCell tableCell4 = new TableCell();
                tableCell4.Text = "description";
                tableRow2.Cells.Add(tableCell4);
                TableCell tableCell5 = new TableCell();
                tableCell5.Text = "location";
                tableRow2.Cells.Add(tableCell5);
                TableCell tableCell6 = new TableCell();
                tableCell6.Text = "city";
                tableRow2.Cells.Add(tableCell6);
                TableCell tableCell7 = new TableCell();
                tableCell7.Text = "time";
                tableRow2.Cells.Add(tableCell7);
                TableCell tableCell8 = new TableCell();
                tableCell8.Text = "entertainer";
                tableRow2.Cells.Add(tableCell8);
                table2.Rows.Add(tableRow2);

                table1.Rows.Add(tableRow);


                while (reader.Read())
                {
                    // Rows of any other width are skipped. With FieldCount 3 the loop runs once
                    // per row, at i = 0, reading columns 0 and 2; for example a row (t, x, msg)
                    // gives the cells "t   |" and "msg   ".
                    if (reader.FieldCount == 3)
                    {
                        for (int i = 0; i < reader.FieldCount; i += 3)
                        {
                            valid = true;
                            TableRow newRow = new TableRow();
                            TableCell cell1 = new TableCell();
                            // The value and its trailing bar are HTML-encoded together, so markup
                            // in the data shows as text.
                            cell1.Text = HttpUtility.HtmlEncode(reader.GetValue(i) + "   |");
                            TableCell cell3 = new TableCell();
                            cell3.Text = HttpUtility.HtmlEncode(reader.GetValue(i + 2) + "   ");
                            newRow.Cells.Add(cell1);
                            newRow.Cells.Add(cell3);
                            table1.Rows.Add(newRow);
                        }
                    }

                }
                reader.NextResult();
                while (reader.Read())
                {
                    // With FieldCount 7 the loop runs once per row at i = 0 and builds six cells.
                    if (reader.FieldCount == 7)
                    {
                        for (int i = 0; i < reader.FieldCount; i += 7)
                        {
                            valid2 = true;
                            TableRow newRow = new TableRow();
                            TableCell cell1 = new TableCell();
                            cell1.Text = HttpUtility.HtmlEncode(reader.GetValue(i) + "   |");
                            TableCell cell3 = new TableCell();
                            cell3.Text = HttpUtility.HtmlEncode(reader.GetValue(i + 2) + "   |");
                            TableCell cell4 = new TableCell();
                            cell4.Text = HttpUtility.HtmlEncode(reader.GetValue(i + 3) + "   |");
                            TableCell cell5 = new TableCell();
                            cell5.Text = HttpUtility.HtmlEncode(reader.GetValue(i + 4) + "   |");
                            TableCell cell6 = new TableCell();
                            cell6.Text = HttpUtility.HtmlEncode(reader.GetValue(i + 5) + "   |");
                            TableCell cell7 = new TableCell();
                            cell7.Text = HttpUtility.HtmlEncode(reader.GetValue(i + 6) + "   ");
                            newRow.Cells.Add(cell1);
                            newRow.Cells.Add(cell3);
                            newRow.Cells.Add(cell4);
                            newRow.Cells.Add(cell5);
                            newRow.Cells.Add(cell6);
                            newRow.Cells.Add(cell7);
                            table2.Rows.Add(newRow);
                        }
                    }

                }
                reader.Close();
            }
            RequestExecution.Text = valid ? "Success" : "There are no Requests";
            EventsExecution.Text = valid2 ? "Success" : "There are no Events";
        }
        catch (Exception ex)
        {
            // Any exception in the try, such as a failing procedure call, writes the same message
            // to both labels; rows added before the failure stay in the tables.
            RequestExecution.Text = EventsExecution.Text = ex.Message + "   please login again";
        }
        con.Close();
    }
    /// <summary>
    /// Lists only the second result set: NextResult skips the first set unread, table2 gets a
    /// five-cell header, and DropEvents is emptied first so that a repeated click does not add
    /// duplicate items.
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {
        DropEvents.Items.Clear();
        SqlConnection con = new SqlConnection(connectionString);
        con.Open();
        SqlCommand sc = new SqlCommand("Show_Notification", con);
        sc.CommandType = System.Data.CommandType.StoredProcedure;
        sc.Parameters.Add(new SqlParameter("@user_id", Session["ID"]));
        try
        {
            bool valid = false;
            using (SqlDataReader reader = sc.ExecuteReader())
            {
                TableRow tableRow2 = new TableRow();
                TableCell tableCell4 = new TableCell();
                tableCell4.Text = "description";
                tableRow2.Cells.Add(tableCell4);
                TableCell tableCell5 = new TableCell();
                tableCell5.Text = "location";
                tableRow2.Cells.Add(tableCell5);
                TableCell tableCell6 = new TableCell();
                tableCell6.Text = "city";
                tableRow2.Cells.Add(tableCell6);
                TableCell tableCell7 = new TableCell();
                tableCell7.Text = "time";
                tableRow2.Cells.Add(tableCell7);
                TableCell tableCell8 = new TableCell();
                tableCell8.Text = "entertainer";
                tableRow2.Cells.Add(tableCell8);
                table2.Rows.Add(tableRow2);
                reader.NextResult();
                while (reader.Read())
                {
                    if (reader.FieldCount == 7)
                    {
                        for (int i = 0; i < reader.FieldCount; i += 7)
                        {
                            valid = true;
                            TableRow newRow = new TableRow();
                            TableCell cell3 = new TableCell();
                            cell3.Text = HttpUtility.HtmlEncode(reader.GetValue(i + 2) + "   |");
                            TableCell cell4 = new TableCell();
                            cell4.Text = HttpUtility.HtmlEncode(reader.GetValue(i + 3) + "   |");
                            TableCell cell5 = new TableCell();
                            cell5.Text = HttpUtility.HtmlEncode(reader.GetValue(i + 4) + "   |");
                            TableCell cell6 = new TableCell();
                            cell6.Text = HttpUtility.HtmlEncode(reader.GetValue(i + 5) + "   |");
                            TableCell cell7 = new TableCell();
                            cell7.Text = HttpUtility.HtmlEncode(reader.GetValue(i + 6) + "   ");
                            newRow.Cells.Add(cell3);
                            newRow.Cells.Add(cell4);
                            newRow.Cells.Add(cell5);
                            newRow.Cells.Add(cell6);
                            newRow.Cells.Add(cell7);
                            table2.Rows.Add(newRow);
                            // Each item shows columns 2 to 6 and carries column 1 as its value,
                            // which media_Click sends as @notification_object_id. Insert at i / 7,
                            // always 0 here, puts each new item first, so reader rows A, B, C
                            // appear as C, B, A.
                            DropEvents.Items.Insert(i / 7, new ListItem("Description: " + reader.GetValue(i + 2) + " - Location: " + reader.GetValue(i + 3) + " - City: " + reader.GetValue(i + 4) + " - Time: " + reader.GetValue(i + 5) + " - Entertainer: " + reader.GetValue(i + 6), reader.GetValue(i + 1) + ""));

                        }
                    }

                }
                reader.Close();
            }
            EventsExecution.Text = valid ? "Success" : "There are no Events";
        }
        catch (Exception ex)
        {
            RequestExecution.Text = EventsExecution.Text = ex.Message + "   please login again";
        }
        con.Close();
    }
    protected void SImage_Click(object sender, EventArgs e)
    {
        // Shows the link picked in the images list that media_Click filled.
        image1.ImageUrl = images.SelectedValue;
    }

    protected void SVideo_Click(object sender, EventArgs e)
    {
        // Sets the raw src attribute of the HTML element to the picked video link; Visible is set
        // because a control with Visible false renders no markup.
        videoo.Attributes["src"] = videos.SelectedValue;
        videoo.Visible = true;
    }

    /// <summary>
    /// Clears both lists, then loads the photo links and the video links for the event chosen in
    /// DropEvents. The label gets a blank for each kind found and a message for each kind missing;
    /// photos but no videos gives "  - There are no Videos".
    /// </summary>
    protected void media_Click(object sender, EventArgs e)
    {
        images.Items.Clear(); videos.Items.Clear();
        SqlConnection con = new SqlConnection(connectionString);
        con.Open();
        SqlCommand sc = new SqlCommand("select link from Event_Photos_Link L inner join Event E on L.event_id=E.ID and E.notification_object_id = @notification_object_id", con);
        // The value is the column-1 value stored in the chosen DropEvents item; AddWithValue sends
        // it as a string.
        sc.Parameters.AddWithValue("@notification_object_id", DropEvents.SelectedValue);
        try
        {
            bool valid = false;

            using (SqlDataReader reader = sc.ExecuteReader())
            {
                while (reader.Read())
                {
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        // The query returns one column, so each row is inserted at index 0,
                        // reversing the reader's order; the link serves as both text and value.
                        images.Items.Insert(i , new ListItem(reader.GetValue(i) + "", reader.GetValue(i)+""));
                        valid = true;

                    }
                }
            }
            bool valid2 = false;
            // The first reader is already disposed here, which is required before another reader
            // runs on the same SqlConnection unless multiple active result sets are enabled.
            sc = new SqlCommand("select link from Event_Videos_Link L inner join Event E on L.event_id=E.ID and E.notification_object_id = @notification_object_id", con);
            sc.Parameters.AddWithValue("@notification_object_id", DropEvents.SelectedValue);
            using (SqlDataReader reader = sc.ExecuteReader())
            {
                while (reader.Read())
                {
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        videos.Items.Insert(i, new ListItem(reader.GetValue(i)+"", reader.GetValue(i)+""));
                        valid2 = true;
                    }
                }
            }
            EventsExecution.Text = (valid ? " " : "There are no images") + (valid2 ? " " : " - There are no Videos");
        }
        catch (Exception ex)
        {
            // Unlike the other handlers, this message has no login hint and leaves
            // RequestExecution unchanged.
            EventsExecution.Text = ex.Message;
        }
        con.Close();
    }
}
