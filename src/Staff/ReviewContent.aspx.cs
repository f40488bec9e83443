/*
 * Lets a reviewer accept or reject content waiting in to_be_reviewed for one contributor, whose
 * email comes from Session["Cont"]. Page_Load lists that contributor's pending content. On the
 * first load only, fill sets up the Accept/Reject choice and a list of upload times. Submit turns
 * the chosen upload time back into a content ID, and addReview passes it, along with the
 * reviewer's session ID and the accept flag, to reviewer_filter_content before redirecting to
 * ReviewContent1.aspx.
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
    public partial class ReviewContt : System.Web.UI.Page
    {
        private string connetionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString;
        private String SuccessMessage = "window.onload=function(){ alert('Added Successfully! please refresh the page');}";
        private String ErrorMessage = "window.onload=function(){ alert('Try again please!');}";
        private int My_ID;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Echoes the contributor email at the top of the response; a missing session value
            // becomes an empty string here and in C_Email.
            Response.Write(HttpUtility.HtmlEncode(Session["Cont"]+"   "));
            String C_Email = "" + Session["Cont"];

            if (!IsPostBack)
            {
                fill();
            }

            SqlConnection con = new SqlConnection(connetionString);
            con.Open();


            SqlCommand cmd;
            String query;
            // Each row holds the contributor email followed by all Content columns, limited to
            // content that has a row in to_be_reviewed.
            query = "select u.email,con.* from (((Content con inner join to_be_reviewed r on r.ID=con.ID ) inner join Contributor c  on con.contributer_id=c.ID) inner join [User] u on c.ID=u.ID) where u.email=@email";
            cmd = new SqlCommand(query, con);
            cmd.Parameters.Add(new SqlParameter("@email", C_Email));
            using (SqlDataReader reader = cmd.ExecuteReader())
            {
                TableRow tr = new TableRow();
                TableCell tr1 = new TableCell();
                tr1.Text = "Email: ";
                TableCell tr2 = new TableCell();
                tr2.Text = "ID:  ";
                TableCell tr3 = new TableCell();
                tr3.Text = "Link:  ";
                TableCell tr4 = new TableCell();
                tr4.Text = "UPloaded At:  ";
                TableCell tr5 = new TableCell();
                tr5.Text = "Category:  ";
                TableCell tr6 = new TableCell();
                tr6.Text = "Subcategory:  ";
                TableCell tr7 = new TableCell();
                tr7.Text = "Type:  ";

                tr.Cells.Add(tr1);
                tr.Cells.Add(tr2);
                tr.Cells.Add(tr3);
                tr.Cells.Add(tr4);
                tr.Cells.Add(tr5);
                tr.Cells.Add(tr6);
                tr.Cells.Add(tr7);
                ContentsTable.Rows.Add(tr);

                while (reader.Read())
                {
                    TableRow tRow = new TableRow();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        // Field 4 is left out of the table; every other field, the email included,
                        // gets its own cell in result order under the seven header labels.
                        if (i != 4)
                        {
                            TableCell tr8 = new TableCell();
                            tr8.Text = HttpUtility.HtmlEncode(reader.GetValue(i) + " ");
                            tRow.Cells.Add(tr8);
                        }
                    }
                    ContentsTable.Rows.Add(tRow);
                }
                reader.Close();
            }
            con.Close();
        }

        /// <summary>
        /// Must run only on the first load: list items persist in view state, so a second call
        /// would add Accept, Reject and every upload time again.
        /// </summary>
        public void fill()
        {
            AorR.Items.Add("Accept");
            AorR.Items.Add("Reject");

            SqlConnection con = new SqlConnection(connetionString);
            con.Open();

            SqlCommand cmd;
            String query = "";

            query = "select u.email,con.* from (((Content con inner join to_be_reviewed r on r.ID=con.ID ) inner join Contributor c  on con.contributer_id=c.ID) inner join [User] u on c.ID=u.ID) where u.email=@email";
            cmd = new SqlCommand(query, con);
            cmd.Parameters.Add(new SqlParameter("@email", "" + Session["Cont"]));

            using (SqlDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        // Field 3 sits under the uploaded-at header in Page_Load's table; its text
                        // form becomes the list item that Submit later parses back into a
                        // DateTime.
                        if (i == 3)
                        {
                            UploadedAt.Items.Add(reader.GetValue(i).ToString());
                        }
                    }
                }
                reader.Close();
            }
            con.Close();
        }

        public void Redirect(Object sender, EventArgs args)
        {
            Response.Redirect("Profile.aspx");
        }

        /// <summary>
        /// Resolves the chosen upload time to a content ID for the session's contributor and hands
        /// it to addReview. An empty list, or no matching content, shows the error alert instead.
        /// </summary>
        public void Submit(Object sender, EventArgs args)
        {
            String C_Email = "" + Session["Cont"];
            SqlConnection con = new SqlConnection(connetionString);
            if (UploadedAt.Items.Count == 0)
            {
                ClientScript.RegisterStartupScript(this.GetType(), "Error", this.ErrorMessage, true);
                return;
            }
            // When field 3 is a date-time, its list text comes from ToString, which keeps whole
            // seconds only, so the stored value cannot be matched exactly.
            DateTime Date = Convert.ToDateTime(UploadedAt.SelectedValue);
            con.Open();

            // The one-minute window absorbs the lost fraction, and BETWEEN includes both ends. For
            // example, a chosen time of 10:15:30 matches uploads from 10:15:30 through 10:16:30.
            // If several rows match, the last ID read is kept.
            String query = "select c.ID from Content c inner join [User] u on u.ID=c.contributer_id where u.email= @email and uploaded_at between @date and dateadd(minute,1,@date)";
            SqlCommand cmd = new SqlCommand(query, con);
            cmd.Parameters.Add(new SqlParameter("@email", C_Email));
            cmd.Parameters.Add(new SqlParameter("@date", Date));
            int Content_id = -1;
            using (SqlDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                { 
                    Content_id = Convert.ToInt32(reader.GetValue(0));
                }

                
            }
            con.Close();
            if (Content_id == -1)
                ClientScript.RegisterStartupScript(this.GetType(), "Error", this.ErrorMessage, true);
            else
                addReview(Content_id);
            Response.Write("   "+Content_id);
        }

        /// <summary>
        /// Records the review. The status is true only when the selected choice is exactly
        /// "Accept", and the procedure receives the reviewer's session ID, the content ID and that
        /// flag. On success the page redirects to ReviewContent1.aspx; any exception shows the
        /// error alert instead.
        /// </summary>
        public void addReview(int C_id)
        {
            try
            {
                ClientScript.RegisterStartupScript(this.GetType(), "Success", SuccessMessage, true);
                My_ID =Convert.ToInt32( Session["ID"]);
                bool status = AorR.SelectedValue.Equals("Accept");
                SqlConnection con = new SqlConnection(connetionString);
                con.Open();
                SqlCommand cmd = new SqlCommand("reviewer_filter_content", con);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add(new SqlParameter("@reviewer_id", My_ID));
                cmd.Parameters.Add(new SqlParameter("@original_content", C_id));
                cmd.Parameters.Add(new SqlParameter("@status", status));
                Response.Write(status);


                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    ClientScript.RegisterStartupScript(this.GetType(), "SuccessMessage", this.SuccessMessage, true);
                    reader.Close();

                }

                con.Close();
                Response.Redirect("ReviewContent1.aspx");
            }
            catch (Exception)
            {
                ClientScript.RegisterStartupScript(this.GetType(), "Error", this.ErrorMessage, true);
            }
        }

    }
}
