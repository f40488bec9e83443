/*
 * Shows each advertisement with its linked event, if any, and lets the user browse one
 * advertisement's photo and video links. Show_Click fills a table and the DropEvents list, whose
 * values are advertisement IDs. media_Click reads the selected ID to fill the images and videos
 * lists, and SImage_Click and SVideo_Click show the link chosen in them. Each later handler
 * therefore depends on a list an earlier one filled. Page_Load does nothing, so the lists survive
 * postbacks only through view state.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

public partial class Show_Advertisements : System.Web.UI.Page
{
    private string connectionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString;
    protected void Page_Load(object sender, EventArgs e)
    {

    }
    protected void Show_Click(object sender, EventArgs e)
    {
        // Clearing first keeps repeated clicks from duplicating entries.
        DropEvents.Items.Clear();
        SqlConnection con = new SqlConnection(connectionString);
        con.Open();
        // The left outer join keeps advertisements that have no event. Their event columns come
        // back as DBNull, which concatenation with "" turns into empty text. a.id, column 6, is
        // used only as the list value.
        SqlCommand command = new SqlCommand("select a.description as 'Advertisement Descrition', a.location," +
            "e.description as 'Event Description' , e.city,e.entertainer, e.time, a.id from Advertisement a left outer join [Event] e on a.event_id=e.id", con);


        try
        {
            string res = "";
            using (SqlDataReader reader = command.ExecuteReader())
            {
                // Reading Label
                TableRow row = new TableRow();
                TableCell cell = new TableCell(); cell.Text = "Advertisement Description"; row.Cells.Add(cell);
                TableCell cell2 = new TableCell(); cell2.Text = "Location"; row.Cells.Add(cell2);
                TableCell cell3 = new TableCell(); cell3.Text = "Event description"; row.Cells.Add(cell3);
                TableCell cell4 = new TableCell(); cell4.Text = "City"; row.Cells.Add(cell4);
                TableCell cell5 = new TableCell(); cell5.Text = "Entertainer"; row.Cells.Add(cell5);
                TableCell cell6 = new TableCell(); cell6.Text = "Time"; row.Cells.Add(cell6);
                table1.Rows.Add(row);

                // Reading Result View
                while (reader.Read())
                {

                    // With seven columns, the stride of seven makes the loop run once per row,
                    // with i = 0.
                    for (int i = 0; i < reader.FieldCount; i += 7)
                    { // New Row To Display
                        TableRow row1 = new TableRow();
                        TableCell cell1 = new TableCell(); cell1.Text = HttpUtility.HtmlEncode(reader.GetValue(i) + ""); row1.Cells.Add(cell1);
                        TableCell cell22 = new TableCell(); cell22.Text = HttpUtility.HtmlEncode(reader.GetValue(i + 1) + ""); row1.Cells.Add(cell22);
                        TableCell cell32 = new TableCell(); cell32.Text = HttpUtility.HtmlEncode(reader.GetValue(i + 2) + ""); row1.Cells.Add(cell32);
                        TableCell cell42 = new TableCell(); cell42.Text = HttpUtility.HtmlEncode(reader.GetValue(i + 3) + ""); row1.Cells.Add(cell42);
                        TableCell cell52 = new TableCell(); cell52.Text = HttpUtility.HtmlEncode(reader.GetValue(i + 4) + ""); row1.Cells.Add(cell52);
                        TableCell cell62 = new TableCell(); cell62.Text = HttpUtility.HtmlEncode(reader.GetValue(i + 5) + ""); row1.Cells.Add(cell62);

                        // Rows added in code are not kept in the Table's view state, so the table
                        // is empty again after any later postback, such as media_Click.
                        table1.Rows.Add(row1);

                        // res only decides between the two messages below; its labels do not match
                        // the columns it reads.
                        res = res + "Information: " + reader.GetValue(i + 3) + "Viewer: " + reader.GetValue(i + 4) + " " + Environment.NewLine;
                        // i / 7 is 0, so each advertisement is inserted at the top and the list
                        // ends up in reverse reader order.
                        DropEvents.Items.Insert(i / 7, new ListItem("Advertisement: " + reader.GetValue(i) + " - Location:" + reader.GetValue(i + 1) + " - Description:" + reader.GetValue(i + 2) + " - City:" + reader.GetValue(i + 3)
                            + " - Entertainer:" + reader.GetValue(i + 4) + " - Time:" + reader.GetValue(i + 5), reader.GetValue(i + 6) + ""));


                    }

                }
                reader.Close();

            }
            Execution.Text = res.Equals("") ? "There are no Advertisements" : "Success";


        }

        catch (Exception ex) { Execution.Text = ex.Message; }
        con.Close();
    }
    protected void SImage_Click(object sender, EventArgs e)
    {

        // The selected item's value is the stored link itself, used directly as the image URL.
        image1.ImageUrl = images.SelectedValue;
        

    }
    protected void SVideo_Click(object sender, EventArgs e)
    {

        videoo.Attributes["src"] = videos.SelectedValue;
        // Setting Visible makes the server render the element with its new source.
        videoo.Visible = true;

    }
    protected void media_Click(object sender, EventArgs e)
    {
        // Clearing both lists drops the links of the previously chosen advertisement.
        images.Items.Clear(); videos.Items.Clear();
        SqlConnection con = new SqlConnection(connectionString);
        con.Open();
        SqlCommand command = new SqlCommand("select link from Ads_Photo_Link where advertisement_id = @advertisement_id", con);
        command.Parameters.Add(new SqlParameter("@advertisement_id", DropEvents.SelectedValue));
        try
        {
            using (SqlDataReader reader = command.ExecuteReader())
            {

                while (reader.Read())
                {
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        // The query has one column, so i is 0 and links are listed in reverse
                        // reader order.
                        images.Items.Insert(i, new ListItem(reader.GetValue(i) + "", reader.GetValue(i) + ""));

                    }
                }
            }
            // A new command is run only after the first reader is disposed, because one connection
            // cannot serve a second reader while the first is open.
            command = new SqlCommand("select link from Ads_Video_Link where advertisement_id = @advertisement_id", con);
            command.Parameters.Add(new SqlParameter("@advertisement_id", DropEvents.SelectedValue));

            using (SqlDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        videos.Items.Insert(i, new ListItem(reader.GetValue(i) + "", reader.GetValue(i) + ""));

                    }
                }
            }
            EventsExecution.Text = "Success";
            // This shows the advertisement ID that the queries used.
            Execution.Text = DropEvents.SelectedValue;

        }

        catch (Exception ex) { EventsExecution.Text = ex.Message; }
        con.Close();
    }
}
