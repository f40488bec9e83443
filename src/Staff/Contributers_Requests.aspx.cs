/*
 * Lets staff assign a contributor to a pending viewer request. The page lists candidate
 * contributors from the Show_Possible_Contributors procedure and all unassigned requests
 * (specified=0), and fills drop-down lists for choosing them. The user first picks a viewer email,
 * which Show_info turns into that viewer's request texts. Select_Request then resolves the chosen
 * email and text to a request ID and keeps it in ViewState, and Submit reads that ID back, looks
 * up the chosen contributor's user ID through getID, and runs Assign_Contributor_Request.
 * Drop-down items are loaded only on the first load, while both tables are rebuilt on every load,
 * postbacks included.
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
    public partial class Contributers_requests : System.Web.UI.Page
    {
        private string connetionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString;
        /// <summary>
        /// Passed to RegisterStartupScript with addScriptTags set to true, so the text is wrapped
        /// in a script block and shows a browser alert once the page has loaded.
        /// </summary>
        private String SuccessMessage = "window.onload=function(){ alert('Request Chosen successfuly');}";
        private String ErrorMessage = "window.onload=function(){ alert('Try again please!');}";
        /// <summary>
        /// A new page object is created for every request, so this field starts at 0 each time; the
        /// value chosen in Select_Request reaches Submit only through ViewState["Request_ID"].
        /// </summary>
        private int Request_ID;

        /// <summary>
        /// Renders one header row into RequestTable, then one row per unassigned request, with each
        /// column value given a trailing space and HTML-encoded before it becomes cell text.
        /// </summary>
        public void getRequest()
        {
            SqlConnection con = new SqlConnection(connetionString);
            // The left join on u1 contributes no selected columns, so each result row has exactly
            // two fields, viewer email and request information, matching the two header cells.
            String query = "select u.email as Viewer_Email,r.information as Info from New_Request r inner join [user] u on r.viewer_id=u.ID left join [user] u1 on u1.ID=r.contributer_id where specified=0";
            SqlCommand cmd = new SqlCommand(query, con);
            con.Open();
            using (SqlDataReader reader = cmd.ExecuteReader())
            {
                TableRow tr = new TableRow();
                TableCell tr1 = new TableCell();
                tr1.Text = "Viewer's Email:  ";
                TableCell tr2 = new TableCell();
                tr2.Text = "Information:  ";
                tr.Cells.Add(tr1);
                tr.Cells.Add(tr2);

                RequestTable.Rows.Add(tr);

                while (reader.Read())
                {
                    TableRow tRow = new TableRow();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {

                        TableCell tr3 = new TableCell();
                        tr3.Text = HttpUtility.HtmlEncode(reader.GetValue(i) + " ");
                        tRow.Cells.Add(tr3);
                    }
                    RequestTable.Rows.Add(tRow);
                }
                reader.Close();
            }
            con.Close();
        }

        /// <summary>
        /// Loads the two drop-down lists. It runs only on the first load because list items persist
        /// in view state, and running it on a postback would add every item a second time.
        /// </summary>
        public void fill()
        {
            SqlConnection con = new SqlConnection(connetionString);
            con.Open();

            SqlCommand cmd;
            String query = "";


            query = "Show_Possible_Contributors";
            cmd = new SqlCommand(query, con);
            cmd.CommandType = CommandType.StoredProcedure;

            using (SqlDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        // Only the first column goes into the list; Page_Load's header labels it
                        // as the contributor email, and the other columns are skipped.
                        if (i == 0)
                        {
                            Contributers.Items.Add("" + reader.GetValue(i));
                        }
                    }
                }
                reader.Close();
            }
            con.Close();



            //viewer email

            con = new SqlConnection(connetionString);
            con.Open();

            // distinct keeps a viewer with several pending requests from appearing more than once
            // in the Viewer_Email list.
            query = "select distinct u.email from New_Request r inner join [user] u on r.viewer_id=u.ID where specified=0";
            cmd = new SqlCommand(query, con);

            using (SqlDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        Viewer_Email.Items.Add("" + reader.GetValue(i));
                    }
                }
                reader.Close();
            }
            con.Close();


        }

        /// <summary>
        /// Rows added to a Table control in code are not kept across postbacks, so
        /// ContributersTable and RequestTable are rebuilt here on every request, after fill on the
        /// first load.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if(!IsPostBack)
            {
                fill();
            }

            SqlConnection con = new SqlConnection(connetionString);
            con.Open();

            SqlCommand cmd;
            String query ="";


            // This is the same procedure fill calls, so on the first load it runs twice: once for
            // the list and once for this table, which shows every column it returns.
            query = "Show_Possible_Contributors";
            cmd = new SqlCommand(query, con);
            cmd.CommandType = CommandType.StoredProcedure;

            using (SqlDataReader reader = cmd.ExecuteReader())
            {
                TableRow tr = new TableRow();
                TableCell tr1 = new TableCell();
                tr1.Text = "Contributer Emial:  ";
                TableCell tr2 = new TableCell();
                tr2.Text = "Number of Requests Accepted:  ";
                tr.Cells.Add(tr1);
                tr.Cells.Add(tr2);

                ContributersTable.Rows.Add(tr);

                while (reader.Read())
                {
                    TableRow tRow = new TableRow();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {

                        TableCell tr3 = new TableCell();
                        tr3.Text = HttpUtility.HtmlEncode(reader.GetValue(i) + " ");
                        tRow.Cells.Add(tr3);
                    }
                    ContributersTable.Rows.Add(tRow);
                }
                reader.Close();
            }
            con.Close();

            getRequest();

        }

        /// <summary>
        /// Returns the ID of the user whose email matches, or -1 when no row matches; if several
        /// rows matched, the last one read is returned. A null email is sent as DBNull.
        /// </summary>
        public int getID(String Email)
        {
            int User_ID = -1;
            SqlConnection con = new SqlConnection(connetionString);
            con.Open();
            SqlCommand cmd;
            String query = "";
            query = "select u.ID from [user] u where email = @email";
            cmd = new SqlCommand(query, con);
            cmd.Parameters.Add(new SqlParameter("@email", (object)Email ?? DBNull.Value));
            using (SqlDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    User_ID = Convert.ToInt32(reader.GetValue(0));
                }

                reader.Close();
            }
            con.Close();
            return User_ID;
        }

        public void Submit(Object sender, EventArgs args)
        {
            try
            {
                // Convert.ToInt32 turns a missing ViewState entry (null) into 0, so a Submit
                // without an earlier Select_Request sends request ID 0 to the procedure.
                Request_ID = Convert.ToInt32(ViewState["Request_ID"]);
                // If the selected email has no user row, getID yields -1, and that value is passed
                // on as the contributor ID.
                int Contributor_ID = getID(Contributers.SelectedValue);
                using (SqlConnection con = new SqlConnection(connetionString))
                {
                    con.Open();
                    SqlCommand cmd = new SqlCommand("Assign_Contributor_Request", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add(new SqlParameter("@contributor_id", Contributor_ID));
                    cmd.Parameters.Add(new SqlParameter("@new_request_id", Request_ID));

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        Response.Write("Done Successfuly");
                        reader.Close();

                    }
                    con.Close();
                }
                // Redirecting to the same page makes a fresh GET, so fill runs again and both
                // lists and both tables are reloaded from the database.
                Response.Redirect("Contributers_Requests.aspx");
            }
            catch (Exception)
            {
                ClientScript.RegisterStartupScript(this.GetType(), "Error", ErrorMessage, true);
            }
        }

        /// <summary>
        /// Replaces the Info list with the information texts of the selected viewer's unassigned
        /// requests; clearing it first stops texts from earlier selections from piling up.
        /// </summary>
        public void Show_info(Object sender, EventArgs args)
        {
            SqlConnection con = new SqlConnection(connetionString);
            con.Open();

            SqlCommand cmd;
            String query = "";

            query = "select u.email,information from New_Request r inner join [user] u on r.viewer_id=u.ID where email = @email and specified=0";
            cmd = new SqlCommand(query, con);
            cmd.Parameters.Add(new SqlParameter("@email", Viewer_Email.SelectedValue));
            Info.Items.Clear();

            using (SqlDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        // Only field 1, the information text, is added; field 0 is the email the
                        // user already chose.
                        if (i == 1)
                        {
                            Info.Items.Add("" + reader.GetValue(i));
                        }
                    }
                }
                reader.Close();
            }
            con.Close();
        }

        /// <summary>
        /// Finds the request ID matching the selected viewer email and information text and saves
        /// it in ViewState for Submit. When several requests match, the last row read wins; when
        /// none match, Request_ID stays 0, which is stored and brings up the error alert.
        /// </summary>
        public void Select_Request(Object sender, EventArgs args)
        {
            SqlConnection con = new SqlConnection(connetionString);
            con.Open();

            SqlCommand cmd;
            String query = "";

            query = "select r.ID from New_Request r inner join [user] u on r.viewer_id=u.ID where email = @email and r.information= @information";
            cmd = new SqlCommand(query, con);
            cmd.Parameters.Add(new SqlParameter("@email", Viewer_Email.SelectedValue));
            cmd.Parameters.Add(new SqlParameter("@information", Info.SelectedValue));

            using (SqlDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                        Request_ID = Convert.ToInt32(reader.GetValue(0));
                }
                ViewState["Request_ID"] = Request_ID;
                // Writes the ID straight into the response, ahead of the page markup.
                Response.Write(Request_ID);
                reader.Close();
            }
            con.Close();
            if (Request_ID > 0)
                ClientScript.RegisterStartupScript(this.GetType(), "SuccessMessage", this.SuccessMessage, true);
            else
                ClientScript.RegisterStartupScript(this.GetType(), "Error", this.ErrorMessage, true);

        }

        /// <summary>
        /// Event handler that returns to the staff profile page.
        /// </summary>
        public void Redirect(Object sender, EventArgs args)
        {
            Response.Redirect("Profile.aspx");
        }
    }
}
