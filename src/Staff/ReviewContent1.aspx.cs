/*
 * Lists the contributors who have content waiting in to_be_reviewed and lets staff pick one to
 * review. On every request, Page_Load rebuilds a table of each such contributor's email and name.
 * On the first request only, fill loads their emails into DDL. Choose1 stores the chosen email in
 * Session["Cont"] and redirects to ReviewCont.aspx, where the session value carries the choice.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;
using System.Data.Sql;
namespace Staff
{
    public partial class Testtttt : System.Web.UI.Page
    {
        string connetionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString;
        protected void Page_Load(object sender, EventArgs e)
        {

            // DDL items survive postbacks through view state, so they are filled only once to
            // avoid duplicates.
            if (!IsPostBack)
            {



                //FILL DDL

                fill();

            }


            // The table rows are not kept in view state, so this query runs on every request,
            // postbacks included.
            SqlConnection connection = new SqlConnection(connetionString);
            connection.Open();
            SqlCommand read1;
            string read_cmd1;
            // The joins keep only contributors with at least one Content row whose ID is also in
            // to_be_reviewed. The distinct keyword gives one row per contributor.
            read_cmd1 = "select distinct u.email, u.first_name,u.middle_name,u.last_name from(((Content con inner join to_be_reviewed r on r.ID = con.ID) inner join Contributor c  on con.contributer_id = c.ID) inner join[User] u on c.ID = u.ID)";
            read1 = new SqlCommand(read_cmd1, connection);
            using (SqlDataReader readerr = read1.ExecuteReader())
            {

                TableRow Table_r = new TableRow();
                TableCell Tbl_c = new TableCell();
                Tbl_c.Text = "Email:  ";
                TableCell Tbl_c1 = new TableCell();
                Tbl_c1.Text = "First Name:  ";
                TableCell Tbl_c2 = new TableCell();
                Tbl_c2.Text = "Middle Name:  ";
                TableCell Tbl_c3 = new TableCell();
                Tbl_c3.Text = "Last Name:  ";

                Table_r.Cells.Add(Tbl_c);
                Table_r.Cells.Add(Tbl_c1);
                Table_r.Cells.Add(Tbl_c2);
                Table_r.Cells.Add(Tbl_c3);
                ContributersTable.Rows.Add(Table_r);
                while (readerr.Read())
                {
                    TableRow Row = new TableRow();
                    for (int i = 0; i < readerr.FieldCount; i++)
                    {
                        TableCell Cell = new TableCell();
                        // Values are HTML-encoded before being placed in the cell, and a null
                        // column shows as a single space.
                        Cell.Text = HttpUtility.HtmlEncode(readerr.GetValue(i) + " ");
                        Row.Cells.Add(Cell);
                    }

                    ContributersTable.Rows.Add(Row);

                }
                readerr.Close();
            }
            connection.Close();

        }

        /// <summary>
        /// Runs the same query as Page_Load but keeps only column 0, the email, as one DDL item per
        /// contributor.
        /// </summary>
        public void fill()
        {
            //to be reviewed
            SqlConnection connection = new SqlConnection(connetionString);
            connection.Open();
            SqlCommand read1;
            string read_cmd1;
            read_cmd1 = "select distinct u.email, u.first_name,u.middle_name,u.last_name from(((Content con inner join to_be_reviewed r on r.ID = con.ID) inner join Contributor c  on con.contributer_id = c.ID) inner join[User] u on c.ID = u.ID)";
            read1 = new SqlCommand(read_cmd1, connection);
            using (SqlDataReader readerr = read1.ExecuteReader())
            {

                while (readerr.Read())
                {

                    for (int i = 0; i < readerr.FieldCount; i++)
                    {
                        if (i == 0)
                        {
                            DDL.Items.Add("" + readerr.GetValue(i));
                        }


                    }

                }
                readerr.Close();
            }
            connection.Close();
        }

        public void Submit(object sender, System.EventArgs args)
        {




        }

        public void Choose1(object sender, System.EventArgs args)
        {
            // Stores the selection in session state so the next page can read it after the
            // redirect.
            Session["Cont"] = DDL.SelectedValue;
            Response.Write(HttpUtility.HtmlEncode(Session["Cont"] + ""));

            // Ends this response and sends the browser to the review page.
            Response.Redirect("ReviewCont.aspx");


        }
        
        /// <summary>
        /// Sends the user back to Profile.aspx.
        /// </summary>
        public void Redirect(object sender, System.EventArgs args)
        {
                  Response.Redirect("Profile.aspx");
        }
    }
}
