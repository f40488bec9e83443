/*
 * Lists the new requests addressed to the signed-in contributor and lets the contributor accept,
 * reject or answer one of them by uploading a link. Page_Load calls the Receive_New_Requests
 * procedure with the session ID and builds a table of each request's information and viewer name.
 * On the first load it also fills the drop list, whose values are request IDs. Accept_Click,
 * Reject_Click and Upload_Click each read that selected ID, and Upload_Click also reads the
 * category and subcategory lists filled by LoadLists. Each method opens its own connection from
 * the DefaultConnection string.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;

public partial class Receive_New_Requests : System.Web.UI.Page
{
    /// <summary>
    /// This is read when the page object is built, on every request; if the DefaultConnection entry
    /// is absent, the indexer returns null and this line throws before Page_Load.
    /// </summary>
    private string connectionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString;
    /// <summary>
    /// This has an empty body, so a control wired to it only causes a postback, and Page_Load still
    /// rebuilds the table.
    /// </summary>
    protected void Button_Click(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// This runs on every request, postbacks included, so the requests table is rebuilt each time
    /// before any click handler runs; the lists are filled on the first load and then kept in view
    /// state.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        SqlConnection con = new SqlConnection(connectionString);
        con.Open();
        SqlCommand command = new SqlCommand("Receive_New_Requests", con);
        command.CommandType = CommandType.StoredProcedure;
        command.Parameters.Add(new SqlParameter("@contributor_id", Session["ID"]));
        // DBNull.Value is sent as SQL NULL, whereas a SqlParameter whose Value is a C# null counts
        // as not supplied.
        command.Parameters.Add(new SqlParameter("@request_id", DBNull.Value));


        try
        {
            string res = "";
            using (SqlDataReader reader = command.ExecuteReader())
            {
                // Reading Label
                TableRow row = new TableRow();
                TableCell cell = new TableCell(); cell.Text = "Information"; row.Cells.Add(cell);
                TableCell cell2 = new TableCell(); cell2.Text = "Viewer"; row.Cells.Add(cell2);
                table1.Rows.Add(row);

                // Reading Result View
                while (reader.Read())
                {

                    // The loop steps eight columns per request. With an eight-column result it
                    // runs once per row, with i = 0, and reads columns 0, 3 and 4.
                    for (int i = 0; i < reader.FieldCount; i += 8)
                    {
                        // Column 4 holds the viewer ID. getName opens a second connection because
                        // this one is busy with the open reader.
                        string viewer_name = getName(reader.GetValue(i + 4) + "");

                        TableRow row1 = new TableRow();
                        TableCell cell1 = new TableCell(); cell1.Text = HttpUtility.HtmlEncode(reader.GetValue(i + 3) + "   "); row1.Cells.Add(cell1);
                        TableCell cell22 = new TableCell(); cell22.Text = HttpUtility.HtmlEncode(viewer_name + "   "); row1.Cells.Add(cell22);
                        table1.Rows.Add(row1);
                        // i / 8 is 0 for every row, so each item goes to index 0 and the list ends
                        // up reversed: rows A, B, C give C, B, A. The item value is column 0,
                        // which the click handlers read as the request ID.
                        if (!IsPostBack) drop.Items.Insert(i / 8, new ListItem(reader.GetValue(i + 3) + "- from Viewer: " + viewer_name, reader.GetValue(i) + ""));

                        // res is only tested for emptiness below, so any row at all makes it
                        // non-empty.
                        res = res + "Information: " + reader.GetValue(i + 3) + "Viewer: " + viewer_name + " " + Environment.NewLine;


                    }

                }
                reader.Close();

            }
            Execution.Text = res.Equals("") ? "There are no Requests" : "Success";


        }

        catch (Exception ex) { Execution.Text = ex.Message + "    " + ex.Source; }
        // This is reached after an error too, because the catch above only writes the message.
        con.Close();

        // This fills the content-type, category and subcategory lists after the requests, on the
        // first load.
        if (!IsPostBack) LoadLists(sender, e);
    }
    private void LoadLists(object sender, EventArgs e)
    {
        SqlConnection con = new SqlConnection(connectionString);
        con.Open();
        SqlCommand command_types = new SqlCommand("select type from Content_Type", con);
        SqlDataReader result = command_types.ExecuteReader();
        while (result.Read())
        {
            for (int i = 0; i < result.FieldCount; i++)
            {
                // The query returns one column, so i is always 0, and each type goes to index 0 in
                // reverse reader order. The string cast throws on a NULL type, and nothing here
                // catches it.
                ContentType.Items.Insert(i, new ListItem((string)result.GetValue(i), (string)result.GetValue(i)));
            }
        }
        result.Close();

        SqlCommand command_categories = new SqlCommand("select type from Category", con);
        result = command_categories.ExecuteReader();
        // The blank first item has the four-letter text null as its value. Upload_Click sends that
        // text as-is, not as a database NULL.
        category_id.Items.Add(new ListItem(" ", "null"));
        while (result.Read())
        {
            for (int i = 0; i < result.FieldCount; i++)
            {
                // Inserting at i + 1, which is 1 here, keeps the blank item first and puts the
                // categories after it in reverse order.
                category_id.Items.Insert(i + 1, new ListItem((string)result.GetValue(i), (string)result.GetValue(i)));
            }
        }
        result.Close();

        SqlCommand command_sub_categories = new SqlCommand("select * from Sub_Category", con);
        result = command_sub_categories.ExecuteReader();
        subcategory_name.Items.Add(new ListItem(" ", "null"));
        while (result.Read())
        {
            for (int i = 0; i < result.FieldCount; i += 2)
            {
                // Columns are taken in pairs. The text shows both columns of the pair, and the
                // value is the second one, which Upload_Click sends as the subcategory name.
                subcategory_name.Items.Insert(i + 1, new ListItem(result.GetValue(i) + " - " + result.GetValue(i + 1), (string)result.GetValue(i + 1)));
            }
        }
        result.Close();

        con.Close();
    }

    /// <summary>
    /// Returns the user's full name, built in SQL. If any name part is NULL, the whole expression
    /// is NULL, and DBNull plus "" gives an empty string. The result of Read is not checked, so
    /// when no user matches, GetValue throws, and the exception reaches Page_Load's catch.
    /// </summary>
    private string getName(string id)
    {
        using (SqlConnection con = new SqlConnection(connectionString))
        {
            con.Open();
            string res;
            SqlCommand command = new SqlCommand("select first_name +' '+ middle_name + ' '+ last_name from [User] where ID = @id", con);
            command.Parameters.Add(new SqlParameter("@id", id));
            using (SqlDataReader reader = command.ExecuteReader())
            {
                reader.Read();
                res = reader.GetValue(0) + "";
            }
            con.Close();
            return res;
        }
    }

    protected void Accept_Click(object sender, EventArgs e)
    {


        // Execution shows the raw selected request ID, while the outcome goes to Execution2.
        Execution.Text = drop.SelectedValue;

        SqlConnection con = new SqlConnection(connectionString);
        SqlCommand command = new SqlCommand("Respond_New_Request", con);
        command.CommandType = CommandType.StoredProcedure;
        command.Parameters.Add(new SqlParameter("@contributor_id", Session["ID"]));
        // With the literal 1, the (string, object) constructor overload is chosen, because only a
        // literal 0 converts implicitly to SqlDbType.
        command.Parameters.Add(new SqlParameter("@accept_status", 1));
        // The conversion runs before the try, so an empty or non-numeric selection raises
        // FormatException from this handler and does not show "Could not Accept".
        command.Parameters.Add(new SqlParameter("@request_id", Convert.ToInt32(drop.SelectedValue)));
        con.Open();


        // ExecuteNonQuery returns the number of affected rows. If the procedure suppresses row
        // counts, it returns -1, and the failure text is shown.
        try { int res = command.ExecuteNonQuery(); Execution2.Text = res > 0 ? "Success" : "Could not Accept"; }
        catch (Exception)
        {
            Execution2.Text = "Could not Accept";
        }
        con.Close();
    }
    protected void Reject_Click(object sender, EventArgs e)
    {
        SqlConnection con = new SqlConnection(connectionString);
        con.Open();
        SqlCommand command = new SqlCommand("Respond_New_Request", con);
        command.CommandType = CommandType.StoredProcedure;
        command.Parameters.Add(new SqlParameter("@contributor_id", Session["ID"]));
        // The cast stops the literal 0 from binding to the SqlParameter(string, SqlDbType)
        // overload, which would create a parameter with no value.
        command.Parameters.Add(new SqlParameter("@accept_status", (object)0));
        // Unlike Accept_Click, the selected ID is passed as a string, and the provider converts
        // it.
        command.Parameters.Add(new SqlParameter("@request_id", drop.SelectedValue));



        try { int res = command.ExecuteNonQuery(); Execution2.Text = res > 0 ? "Success" : "Could not Reject"; }
        catch (Exception)
        {
            Execution2.Text = "Could not Reject";
        }
        con.Close();
    }
    protected void Upload_Click(object sender, EventArgs e)
    {


        SqlConnection con = new SqlConnection(connectionString);
        con.Open();
        SqlCommand command = new SqlCommand("Upload_New_Content", con);
        command.CommandType = CommandType.StoredProcedure;
        command.Parameters.Add(new SqlParameter("@subcategory_name", subcategory_name.SelectedValue));
        command.Parameters.Add(new SqlParameter("@category_id", category_id.SelectedValue));
        command.Parameters.Add(new SqlParameter("@contributor_id", Session["ID"]));
        command.Parameters.Add(new SqlParameter("@link", link.Text));
        command.Parameters.Add(new SqlParameter("@new_request_id", drop.SelectedValue));


        // The length hint is shown for any zero-row result, whatever the reason; exceptions show
        // their own message instead.
        try { int res = command.ExecuteNonQuery(); Execution.Text = res > 0 ? "Success" : "link should not have more than 50 characters, enter a valid input please" ; }
        catch (Exception ex)
        {
            Execution.Text = ex.Message;
        }
        con.Close();
    }



}
