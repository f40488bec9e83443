/*
 * Shows the pending content of the contributor whose email the previous page put in
 * Session["Cont"], and records an accept or reject decision for one item. Page_Load prints that
 * email and rebuilds the content table on every request. On first load, fill also loads
 * Accept/Reject and the items' upload times into two drop-downs. Submit turns the chosen upload
 * time back into a content ID with a one-minute search. addReview then passes Session["ID"], that
 * content ID and the decision to the content_manager_filter_content procedure, and returns to
 * Profile.aspx. Alert scripts registered through ClientScript report the outcome.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
namespace Staff
{
    public partial class FilterContt : System.Web.UI.Page
    {

        int My_ID;
        string connetionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString;
        /// <summary>
        /// Each script assigns window.onload, so when more than one is registered on a response,
        /// the last to run decides which alert appears.
        /// </summary>
        string SuccessMessage = "window.onload=function(){ alert('Added Successfully! please refresh the page');}";
        string ErrorMessage = "window.onload=function(){ alert('Try again please!');}";
        protected void Page_Load(object sender, EventArgs e)
        {
    
            Response.Write(HttpUtility.HtmlEncode(Session["Cont"] + "   "));
            if (!IsPostBack)
            {
               
                fill();
            }
            SqlConnection cnn;
            SqlCommand myCommand;
            string Sql;
            cnn = new SqlConnection(connetionString);

            cnn.Open();
            Sql = "select u.email,con.* from (((Content con inner join to_be_filtered r on r.ID=con.ID ) inner join Contributor c  on con.contributer_id=c.ID) inner join [User] u on c.ID=u.ID) where u.email=@email";
            myCommand = new SqlCommand(Sql, cnn);
            // A missing session value becomes an empty string, which matches no email, so the
            // table shows only its header.
            myCommand.Parameters.AddWithValue("@email", Session["Cont"] + "");

            using (SqlDataReader reader = myCommand.ExecuteReader())
            {
                TableRow head = new TableRow();
                TableCell head_cell1 = new TableCell();
                head_cell1.Text = "Email: ";

                TableCell head_cell2 = new TableCell();
                head_cell2.Text = "ID:  ";

                TableCell head_cell3 = new TableCell();
                head_cell3.Text = "Link:  ";

                TableCell head_cell4 = new TableCell();
                head_cell4.Text = "UPloaded At:  ";

                TableCell head_cell5 = new TableCell();
                head_cell5.Text = "Category:  ";

                TableCell head_cell6 = new TableCell();
                head_cell6.Text = "Subcategory:  ";

                TableCell head_cell7 = new TableCell();
                head_cell7.Text = "Type:  ";

                head.Cells.Add(head_cell1);
                head.Cells.Add(head_cell2);
                head.Cells.Add(head_cell3);
                head.Cells.Add(head_cell4);
                head.Cells.Add(head_cell5);
                head.Cells.Add(head_cell6);
                head.Cells.Add(head_cell7);
                ContentsTable.Rows.Add(head);
                while (reader.Read())
                {

                 

                    TableRow row = new TableRow();
                 
                    // Columns arrive as the email, then every column of Content in table order.
                    for (int i = 0; i < reader.FieldCount; i++)
                    {

                        // Skipping index 4 keeps each remaining cell under its heading: indexes 0
                        // to 3 fill the first four headings, and index 5 onward fills Category,
                        // Subcategory and Type.
                        if (i != 4)
                        {
                            TableCell cell = new TableCell();
                            cell.Text = HttpUtility.HtmlEncode(reader.GetValue(i) + " ");
                            row.Cells.Add(cell);
                        }

                    }

                    ContentsTable.Rows.Add(row);

                }
                reader.Close();
            }
            cnn.Close();
        }


        public void fill()
        {
            // These two items also live in view state, which is why they are added only on first
            // load; "Accept" is selected unless the user changes it.
            AorR.Items.Add("Accept");
            AorR.Items.Add("Reject");

            SqlConnection cnn;
            SqlCommand myCommand;
            string Sql = "";
            cnn = new SqlConnection(connetionString);

            cnn.Open();
            Sql = "select u.email,con.* from (((Content con inner join to_be_filtered r on r.ID=con.ID ) inner join Contributor c  on con.contributer_id=c.ID) inner join [User] u on c.ID=u.ID) where u.email=@email";
            myCommand = new SqlCommand(Sql, cnn);
            myCommand.Parameters.AddWithValue("@email", Session["Cont"] + "");

            using (SqlDataReader reader = myCommand.ExecuteReader())
            {

                while (reader.Read())
                {

                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        // Index 3 is the column under "Uploaded At"; its text is the only link
                        // from a chosen item back to its row, and Submit parses it back in that
                        // role.
                        if (i == 3)
                        {
                            UploadedAt.Items.Add("" + reader.GetValue(i));

                        }
                    }

                }
                reader.Close();
            }
            cnn.Close();
        }

        public void Redirect(object sender, EventArgs args)
        {
            Response.Redirect("Profile.aspx");
        }
    


         public void Submit(object sender, EventArgs args)
         {
            string email = Session["Cont"] + "";
            SqlConnection cnn;
            cnn = new SqlConnection(connetionString);
            // An empty list means there is nothing to decide on, and an empty selection could not
            // be parsed as a date below.
            if (UploadedAt.Items.Count == 0)
            {
                ClientScript.RegisterStartupScript(this.GetType(), "Error", ErrorMessage, true);
                return;
            }

            // The text was written and is parsed with the current culture, and it keeps whole
            // seconds only. For example, an upload at 10:15:30.250 is listed as 10:15:30.
            DateTime uploaded = Convert.ToDateTime(UploadedAt.SelectedValue);
            cnn.Open();
            // The one-minute window makes the example above match, as 10:15:30.250 falls between
            // 10:15:30 and 10:16:30. This query is not limited to to_be_filtered, so any of the
            // contributor's content in that window counts.
            string verify = "select c.ID from Content c inner join [User] u on u.ID=c.contributer_id where u.email= @email and uploaded_at between @uploaded and dateadd(minute,1,@uploaded)";
            SqlCommand myCommand2;
            myCommand2 = new SqlCommand(verify, cnn);
            myCommand2.Parameters.AddWithValue("@email", email);
            myCommand2.Parameters.AddWithValue("@uploaded", uploaded);
            // Stays -1 when nothing matches, and then no review is recorded; with several matches
            // the last row read wins.
            int content_id = -1;
            using (SqlDataReader reader = myCommand2.ExecuteReader()) {
                while (reader.Read())
                {
                 
                        content_id = Convert.ToInt32(reader.GetValue(0));

                    

                }
            }
            cnn.Close();
            if (content_id == -1)
                ClientScript.RegisterStartupScript(this.GetType(), "Error", ErrorMessage, true);
            else
                addReview(content_id);
            Response.Write("   " + content_id);
        }

        public void addReview(int C_id)
        {

        
            try
            {
                ClientScript.RegisterStartupScript(this.GetType(), "Success", SuccessMessage, true);

                // Convert.ToInt32 turns a missing Session["ID"] into 0 rather than throwing.
                My_ID = Convert.ToInt32(Session["ID"]);
                // Only the exact text "Accept" gives true, so "Reject" is sent as false.
                bool Is_Accepted = AorR.SelectedValue.Equals("Accept");

              

               
                using (SqlConnection cnn = new SqlConnection(connetionString))
                {
                    cnn.Open();
                    SqlCommand myCommand = new SqlCommand("content_manager_filter_content", cnn);

                    myCommand.CommandType = System.Data.CommandType.StoredProcedure;

                    myCommand.Parameters.Add(new SqlParameter("@content_manager_id", My_ID));
                    myCommand.Parameters.Add(new SqlParameter("@original_content", C_id));
                    myCommand.Parameters.Add(new SqlParameter("@status", Is_Accepted));

                    Response.Write(Is_Accepted);
                    // Running the procedure is the point here, and its result rows are not read.
                    // If it fails, the exception goes to the catch below, which registers the
                    // error alert and skips the redirect.
                    using (SqlDataReader reader = myCommand.ExecuteReader())
                    {
                        ClientScript.RegisterStartupScript(this.GetType(), "SuccessMessage", SuccessMessage, true);

                        reader.Close();

                    }

                    cnn.Close();
                }

                // This line is reached only after the procedure has run without an exception.
                Response.Redirect("Profile.aspx");

            }
            catch (Exception)
            {
               

                ClientScript.RegisterStartupScript(this.GetType(), "Error", ErrorMessage, true);
            }

        }

        
    }
}
