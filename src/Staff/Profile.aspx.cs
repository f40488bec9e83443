/*
 * Builds a staff member's profile page and several report tables. Page_Load looks up the staff
 * member whose ID is kept in Session["ID"] and renders one row of labelled profile fields. The
 * button handlers fill separate tables from the Show_Notification, Most_Requested_Content and
 * Workingplace_Category_Relation procedures and set a label beside each. The remaining handlers
 * only redirect to other staff pages, one of them choosing its target from Session["CM"].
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
    public partial class Profile : System.Web.UI.Page
    {
        private string connetionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString;
        /// <summary>
        /// Starts at 0 on every request because the page object is new each time; each handler that
        /// needs it reloads it from the session.
        /// </summary>
        private int My_ID;

        /// <summary>
        /// Rebuilt on every request, postbacks included, since table rows added in code do not
        /// survive a postback.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            SqlConnection con = new SqlConnection(connetionString);
            con.Open();

            // Convert.ToInt32 gives 0 when the session holds no ID, and that 0 is then used as the
            // staff ID in the query.
            My_ID = Convert.ToInt32(Session["ID"]);
            string query;
            SqlCommand cmd;
            query = "select * from Staff S inner join [User] U on S.ID=U.ID where S.ID=" + My_ID;
            cmd = new SqlCommand(query, con);
            SqlDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                TableRow tRow = new TableRow();
                TableCell tCell = new TableCell();
                // The labels depend on the column order of select * over Staff followed by User.
                // Indexes 5 and 6 are never shown, and adding or reordering columns in either
                // table shifts every later label.
                tCell.Text = "ID: " + reader.GetValue(0);
                TableCell tCell1 = new TableCell();
                tCell1.Text = "Hire Date: " + reader.GetValue(1);
                TableCell tCell2 = new TableCell();
                tCell2.Text = "Working Hours: " + reader.GetValue(2);
                TableCell tCell3 = new TableCell();
                tCell3.Text = "Payment Rate: " + reader.GetValue(3);
                TableCell tCell4 = new TableCell();
                tCell4.Text = "Total Salary: " + reader.GetValue(4);
                TableCell tCell5 = new TableCell();
                tCell5.Text = "Email: " + reader.GetValue(7);
                TableCell tCell6 = new TableCell();
                tCell6.Text = "First Name: " + reader.GetValue(8);
                TableCell tCell7 = new TableCell();
                tCell7.Text = "Middle Name: " + reader.GetValue(9);
                TableCell tCell8 = new TableCell();
                tCell8.Text = "Last Name: " + reader.GetValue(10);
                TableCell tCell9 = new TableCell();
                tCell9.Text = "Birth Date: " + reader.GetValue(11);
                TableCell tCell10 = new TableCell();
                tCell10.Text = "Age: " + reader.GetValue(12);
                TableCell tCell11 = new TableCell();
                // The password is never read from the row; this cell always shows the same fixed
                // mask.
                tCell11.Text = "Password: ********";

                tRow.Cells.Add(tCell);
                tRow.Cells.Add(tCell1);
                tRow.Cells.Add(tCell2);
                tRow.Cells.Add(tCell3);
                tRow.Cells.Add(tCell4);
                tRow.Cells.Add(tCell5);
                tRow.Cells.Add(tCell6);
                tRow.Cells.Add(tCell7);
                tRow.Cells.Add(tCell8);
                tRow.Cells.Add(tCell9);
                tRow.Cells.Add(tCell10);
                tRow.Cells.Add(tCell11);

                table.Rows.Add(tRow);
            }

            reader.Close();
            cmd.Dispose();
            con.Close();


        }
        /// <summary>
        /// Lists the user's notifications from Show_Notification under a two-cell header, then sets
        /// the label. Any exception instead leaves the label asking the user to press again.
        /// </summary>
        public void ShowNotifications(Object sender, EventArgs args)
        {
            try
            {
                My_ID = Convert.ToInt32(Session["ID"]);
                using (SqlConnection con = new SqlConnection(connetionString))
                {
                    con.Open();
                    SqlCommand cmd = new SqlCommand("Show_Notification", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add(new SqlParameter("@user_id", My_ID));

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        TableRow tr = new TableRow();
                        TableCell tr1 = new TableCell();
                        tr1.Text = "Sent AT:";
                        TableCell tr2 = new TableCell();
                        tr2.Text = "Information:";

                        tr.Cells.Add(tr1);
                        tr.Cells.Add(tr2);
                        Notifications_table.Rows.Add(tr);

                        while (reader.Read())
                        {
                            // With a step of 8, the body runs once for a result of 1 to 8 columns
                            // and once more for each further block of 8, and each pass adds an
                            // identical row. For example, 7 columns give one row per notification,
                            // while 12 give two.
                            for (int i = 0; i < reader.FieldCount; i = i + 8)
                            {
                                TableRow tRow = new TableRow();
                                TableCell tr3 = new TableCell();
                                TableCell tr4 = new TableCell();
                                TableCell tr5 = new TableCell();
                                TableCell tr6 = new TableCell();
                                TableCell tr7 = new TableCell();
                                TableCell tr8 = new TableCell();



                                // Column 1 is skipped, and cells are added in the order of columns
                                // 0, 2, 5, 3, 4, 6. Every cell after the first starts with a
                                // comma, so the row reads as one list.
                                tr3.Text = HttpUtility.HtmlEncode("  " + reader.GetValue(0));
                                tr4.Text = HttpUtility.HtmlEncode(",  " + reader.GetValue(2));
                                tr5.Text = HttpUtility.HtmlEncode(",  " + reader.GetValue(3));
                                tr6.Text = HttpUtility.HtmlEncode(",  " + reader.GetValue(4));
                                tr7.Text = HttpUtility.HtmlEncode(",  " + reader.GetValue(5));
                                tr8.Text = HttpUtility.HtmlEncode(",  " + reader.GetValue(6));



                                tRow.Cells.Add(tr3);
                                tRow.Cells.Add(tr4);
                                tRow.Cells.Add(tr7);
                                tRow.Cells.Add(tr5);
                                tRow.Cells.Add(tr6);
                                tRow.Cells.Add(tr8);

                                Notifications_table.Rows.Add(tRow);
                            }

                        }
                        reader.Close();

                    }
                    // Set only after the reader finished without an exception, so this text
                    // appears only when the table was filled.
                    label.InnerText = "these are your notifications!";
                    con.Close();
                }
            }
            catch (Exception)
            {
                label.InnerText = "please press again there has been an error";
            }
        }


        /// <summary>
        /// Shows the Most_Requested_Content result as content ID and request count pairs, taken
        /// from columns 0 and 1 of each row.
        /// </summary>
        public void MostOrderedContent(Object sender, EventArgs args)
        {

            SqlConnection con = new SqlConnection(connetionString);
            con.Open();


            SqlCommand cmd = new SqlCommand("Most_Requested_Content", con);
            cmd.CommandType = CommandType.StoredProcedure;

            using (SqlDataReader reader = cmd.ExecuteReader())
            {
                TableRow tr = new TableRow();
                TableCell tr1 = new TableCell();
                tr1.Text = "Content ID: ";
                TableCell tr2 = new TableCell();
                tr2.Text = "Request Count: ";
                tr.Cells.Add(tr1);
                tr.Cells.Add(tr2);
                table1.Rows.Add(tr);

                while (reader.Read())
                {
                    // Stepping by 2 gives one row per record for a two-column result; a result
                    // with 3 or 4 columns would add each record twice.
                    for (int i = 0; i < reader.FieldCount; i = i + 2)
                    {
                        TableRow tRow = new TableRow();
                        TableCell tr3 = new TableCell();
                        TableCell tr4 = new TableCell();


                        tr3.Text = "" + reader.GetValue(0);
                        tr4.Text = "" + reader.GetValue(1);


                        tRow.Cells.Add(tr3);
                        tRow.Cells.Add(tr4);


                        table1.Rows.Add(tRow);
                    }

                }
                reader.Close();
            }

            label1.InnerText = "These are the most requested Content!!";
            con.Close();
        }

        /// <summary>
        /// Shows the Workingplace_Category_Relation result, with working place, category type and
        /// request count taken from columns 0, 1 and 2. The procedure is called with no parameters.
        /// </summary>
        public void WorkingPlaceCategoryRelation(Object sender, EventArgs args)
        {

            My_ID = Convert.ToInt32(Session["ID"]);
            SqlConnection con = new SqlConnection(connetionString);
            con.Open();


            SqlCommand cmd = new SqlCommand("Workingplace_Category_Relation", con);
            cmd.CommandType = CommandType.StoredProcedure;
            using (SqlDataReader reader = cmd.ExecuteReader())
            {
                TableRow tr = new TableRow();
                TableCell tr1 = new TableCell();
                tr1.Text = "Working Place: ";
                TableCell tr2 = new TableCell();
                tr2.Text = "Category Type: ";
                TableCell tr3 = new TableCell();
                tr3.Text = "Requests Count: ";
                tr.Cells.Add(tr1);
                tr.Cells.Add(tr2);
                tr.Cells.Add(tr3);
                table2.Rows.Add(tr);

                while (reader.Read())
                {
                    // The same stepping rule with 3 applies: one row per record for up to three
                    // columns, and one more copy each time the column count passes another
                    // multiple of 3.
                    for (int i = 0; i < reader.FieldCount; i = i + 3)
                    {
                        TableRow tRow = new TableRow();
                        TableCell tr4 = new TableCell();
                        TableCell tr5 = new TableCell();
                        TableCell tr6 = new TableCell();

                        tr4.Text = "" + reader.GetValue(0);
                        tr5.Text = "" + reader.GetValue(1);
                        tr6.Text = "" + reader.GetValue(2);

                        tRow.Cells.Add(tr4);
                        tRow.Cells.Add(tr5);
                        tRow.Cells.Add(tr6);


                        table2.Rows.Add(tRow);
                    }

                }
                reader.Close();
            }

            label2.InnerText = "Done!";
            con.Close();
        }

        /// <summary>
        /// Navigation handlers for the other staff pages; each one only redirects.
        /// </summary>
        public void redirect1(Object sender, EventArgs args)
        {
            Response.Redirect("CreateType.aspx");
        }

        public void redirect2(Object sender, EventArgs args)
        {
            // Session["CM"] picks the target. A value that converts to true goes to filter.aspx,
            // while false or a missing value (null converts to false) goes to ReviewContent1.aspx.
            Response.Redirect(Convert.ToBoolean(Session["CM"]) ? "filter.aspx" : "ReviewContent1.aspx");
        }

        public void redirect3(Object sender, EventArgs args)
        {
            Response.Redirect("CreateCat_SubCat.aspx");
        }

        public void redirect4(Object sender, EventArgs args)
        {
            Response.Redirect("Contributers_Requests.aspx");
        }

        public void redirect5(Object sender, EventArgs args)
        {
            Response.Redirect("Delete_Comment.aspx");
        }
    }
}
