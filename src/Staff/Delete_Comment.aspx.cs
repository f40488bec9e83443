/*
 * Lets staff pick one comment through a chain of dropdowns and delete it with the
 * Delete_CommentText stored procedure. On first load, Contributer_Email is filled with the emails
 * of users who have content. Choose_Contributer and fillContent then fill Content_Date,
 * Choose_Content fills Comment_Viewer with the emails of people who commented, and Choose_Viewer
 * fills Comment_Date with comment texts. Submit turns the chosen emails and content value into IDs
 * through getViewer and getContent, then calls the procedure. Each query opens its own connection,
 * and any exception is shown as the error alert.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Configuration;
using System.Data;
namespace Staff
{
    public partial class Delete_Comment : System.Web.UI.Page
    {
        /// <summary>
        /// Shared by every method; each one opens and closes its own connection with it.
        /// </summary>
        String connetionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString;
        /// <summary>
        /// The delete and list steps reuse these alert scripts. RegisterStartupScript keeps only
        /// the first script per type and key in a request.
        /// </summary>
        string SuccessMessage = "window.onload=function(){ alert('Added Successfully! please refresh the page');}";
        string ErrorMessage = "window.onload=function(){ alert('Try again please!');}";
        protected void Page_Load(object sender, EventArgs e)
        {

            // Dropdown items come back from view state on postback, so filling them again would
            // duplicate every email.
            if (!IsPostBack)

            {
                SqlConnection connection = new SqlConnection(connetionString);
                connection.Open();
                SqlCommand read1;
                string read_cmd1;
                // The inner joins keep only users who have at least one Content row. The distinct
                // keyword lists each such email once, however many rows they have.
                read_cmd1 = "select distinct u.email from Contributor co inner join Content c on c.contributer_id=co.ID inner join [User] u on u.ID=co.ID";
                read1 = new SqlCommand(read_cmd1, connection);
                using (SqlDataReader readerr = read1.ExecuteReader())

                {

                    while (readerr.Read())
                    {
                        Contributer_Email.Items.Add(readerr.GetValue(0) + "");

                    }
                    readerr.Close();

                }
                read1.Dispose();
                connection.Close();
            }


        }


        /// <summary>
        /// Clears Content_Date and refills it with one entry per distinct Content row of the
        /// selected contributor that has a comment and status 1.
        /// </summary>
        public void fillContent()
        {
            try
            {
                Content_Date.Items.Clear();
                SqlConnection connection = new SqlConnection(connetionString);
                SqlCommand read2 = new SqlCommand(@"select distinct C1.*,u.email from Original_Content o inner join Comment c on o.ID=c.original_content_id inner join Content C1 on C1.ID=o.ID inner join [user] u on u.ID=c1.contributer_id where status=1 and email=@email", connection);
                // When nothing is selected, the query receives an empty string.
                read2.Parameters.AddWithValue("@email", Contributer_Email.SelectedValue ?? "");

                connection.Open();

                using (SqlDataReader readerr2 = read2.ExecuteReader())

                {

                    // Registered before any row is read, so the alert appears even when the query
                    // returns nothing. It uses the same key as Choose_Contributer, so only one
                    // success alert is registered per request.
                    ClientScript.RegisterStartupScript(GetType(), "SuccessMessage", SuccessMessage, true);
                    while (readerr2.Read())
                    {
                        // Takes the third column of the Content row. Because the query uses C1.*,
                        // the table's own column order decides which value this is.
                        Content_Date.Items.Add(readerr2.GetValue(2) + "");


                    }
                    read2.Dispose();
                    readerr2.Close();
                }
                connection.Close();
            }
            catch (Exception)
            {
                ClientScript.RegisterStartupScript(GetType(), "Error", ErrorMessage, true);

            }
        }

        /// <summary>
        /// Handles the contributor choice. It loads that contributor's upload times and then calls
        /// fillContent, which clears the list again.
        /// </summary>
        public void Choose_Contributer(object sender, System.EventArgs args)
        {
            try
            {
                Content_Date.Items.Clear();
                SqlConnection connection = new SqlConnection(connetionString);
                // Matches all content by the chosen contributor, with no condition on comments or
                // status.
                SqlCommand read2 = new SqlCommand(@"select c.link,c.uploaded_at from Content c inner join Contributor co on co.ID=c.contributer_id inner join [user] u on u.ID=c.contributer_id where email=@email ", connection);
                read2.Parameters.AddWithValue("@email", Contributer_Email.SelectedValue ?? "");

                connection.Open();

                using (SqlDataReader readerr2 = read2.ExecuteReader())

                {

                    ClientScript.RegisterStartupScript(GetType(), "SuccessMessage", SuccessMessage, true);
                    while (readerr2.Read())
                    {
                        Content_Date.Items.Add(readerr2.GetValue(1) + "");


                    }
                    read2.Dispose();
                    readerr2.Close();
                }
                connection.Close();
                // fillContent clears Content_Date and fills it from its own query, so the list the
                // user sees comes from fillContent.
                fillContent();
                // Writes the encoded email with a dot on each side into the response. An empty
                // selection shows up as two dots.
                Response.Write("." + HttpUtility.HtmlEncode(Contributer_Email.SelectedValue) + ".");

            }
            catch (Exception)
            {
                ClientScript.RegisterStartupScript(GetType(), "Error", ErrorMessage, true);

            }
        }

        /// <summary>
        /// Refills the viewer list. FillViewer filters only by the selected contributor, not by the
        /// chosen content.
        /// </summary>
        public void Choose_Content(object sender, System.EventArgs args)
        {



            FillViewer();






        }

        /// <summary>
        /// Fills Comment_Date with comment texts, even though the name suggests dates.
        /// </summary>
        public void Choose_Viewer(object sender, System.EventArgs args)
        {
            try
            {
                Comment_Date.Items.Clear();
                SqlConnection connection = new SqlConnection(connetionString);
                // Filters by contributor email, viewer email and status 1. Comments on any of that
                // contributor's matching content appear, whichever content was chosen.
                SqlCommand read2 = new SqlCommand(@"select c.text from Original_Content o inner join Comment c on o.ID=c.original_content_id inner join Content C1 on C1.ID=o.ID inner join [user] u on u.ID=c1.contributer_id inner join [user] u1 on u1.ID=c.Viewer_id where status=1 and u.email=@email and u1.email=@viewerEmail", connection);
                read2.Parameters.AddWithValue("@email", Contributer_Email.SelectedValue ?? "");
                read2.Parameters.AddWithValue("@viewerEmail", Comment_Viewer.SelectedValue ?? "");

                connection.Open();

                using (SqlDataReader readerr2 = read2.ExecuteReader())

                {

                    ClientScript.RegisterStartupScript(GetType(), "SuccessMessage", SuccessMessage, true);
                    while (readerr2.Read())
                    {
                        Comment_Date.Items.Add(readerr2.GetValue(0) + "");


                    }
                    read2.Dispose();
                    readerr2.Close();
                }
                connection.Close();



            }
            catch (Exception)
            {
                ClientScript.RegisterStartupScript(GetType(), "Error", ErrorMessage, true);

            }
        }

        /// <summary>
        /// Only registers the success alert; it runs no query.
        /// </summary>
        public void Choose_Comment(object sender, System.EventArgs args)
        {


            ClientScript.RegisterStartupScript(GetType(), "SuccessMessage", SuccessMessage, true);





        }
        /// <summary>
        /// Fills Comment_Viewer with the distinct emails of users who commented on the selected
        /// contributor's content with status 1.
        /// </summary>
        public void FillViewer()
        {
            try
            {
                Comment_Viewer.Items.Clear();
                SqlConnection connection = new SqlConnection(connetionString);
                SqlCommand read2 = new SqlCommand("select distinct u1.email from Original_Content o inner join Comment c on o.ID=c.original_content_id inner join Content C1 on C1.ID=o.ID inner join [user] u on u.ID=c1.contributer_id inner join [user] u1 on u1.ID=c.Viewer_id where status=1 and u.email=@email", connection);
                read2.Parameters.AddWithValue("@email", Contributer_Email.SelectedValue ?? "");

                connection.Open();

                using (SqlDataReader readerr2 = read2.ExecuteReader())

                {

                    ClientScript.RegisterStartupScript(GetType(), "SuccessMessage", SuccessMessage, true);
                    while (readerr2.Read())
                    {
                        Comment_Viewer.Items.Add(readerr2.GetValue(0) + "");


                    }
                    read2.Dispose();
                    readerr2.Close();
                }
                connection.Close();
            }
            catch (Exception)
            {
                ClientScript.RegisterStartupScript(GetType(), "Error", ErrorMessage, true);

            }
        }

        /// <summary>
        /// Looks up a user ID by email. It returns -1 when no row matches or the query throws, and
        /// in the second case it also registers the error alert. If several rows match, the loop
        /// keeps the last one.
        /// </summary>
        public int getViewer(string email)
        {
            int id = -1;
            try
            {


                SqlConnection connection = new SqlConnection(connetionString);
                connection.Open();
                SqlCommand read2 = new SqlCommand("select id from [user] where email=@email", connection);
                read2.Parameters.AddWithValue("@email", email ?? "");

                using (SqlDataReader readerr2 = read2.ExecuteReader())
                {
                    while (readerr2.Read())
                    {
                        id = Convert.ToInt32(readerr2.GetValue(0));

                    }
                    read2.Dispose();
                    readerr2.Close();
                }
                connection.Close();
            }

            catch (Exception)
            {
                ClientScript.RegisterStartupScript(GetType(), "Error", ErrorMessage, true);
            }
            return id;
        }
        /// <summary>
        /// Finds the content ID for a contributor email and an upload value, and returns -1 when
        /// nothing matches or an error occurs. The upload value is sent as the dropdown's text, so
        /// a match depends on that text comparing equal to the stored uploaded_at.
        /// </summary>
        public int getContent(string email, string uploadedAt)
        {
            int id = -1;
            try
            {


                SqlConnection connection = new SqlConnection(connetionString);
                connection.Open();
                //get the exact content id but we know that the original content has the same content id
                SqlCommand read3 = new SqlCommand(@"select distinct Content.ID from Content inner join [user] u on u.id=contributer_id where email=@email and uploaded_at=@uploadedAt ", connection);
                read3.Parameters.AddWithValue("@email", email ?? "");
                read3.Parameters.AddWithValue("@uploadedAt", uploadedAt ?? "");
                using (SqlDataReader readerr2 = read3.ExecuteReader())
                {


                    while (readerr2.Read())
                    {
                        id = Convert.ToInt32(readerr2.GetValue(0));

                    }

                    read3.Dispose();
                    readerr2.Close();
                }
                connection.Close();
            }
            catch (Exception)
            {
                ClientScript.RegisterStartupScript(GetType(), "Error", ErrorMessage, true);
            }
            return id;
        }
        /// <summary>
        /// Returns the date of the comment with this viewer ID and text as a string. It returns an
        /// empty string when none matches or an error occurs, and the last row when several match.
        /// </summary>
        public string getDate(string Text, int id)
        {
            string s = "";
            try
            {


                SqlConnection connection = new SqlConnection(connetionString);
                connection.Open();
                SqlCommand read2 = new SqlCommand("select distinct date from Comment where Viewer_id=@id and text=@text", connection);
                read2.Parameters.AddWithValue("@id", id);
                read2.Parameters.AddWithValue("@text", Text ?? "");

                using (SqlDataReader readerr2 = read2.ExecuteReader())

                {
                    while (readerr2.Read())
                    {
                        s = readerr2.GetValue(0) + "";


                    }
                    read2.Dispose();
                    readerr2.Close();
                }
                connection.Close();
            }
            catch (Exception)
            {
                ClientScript.RegisterStartupScript(GetType(), "Error", ErrorMessage, true);

            }
            return s;
        }

        public void Submit(object sender, System.EventArgs args)
        {

            try
            {
                // The three lookups run in this order, each with its own connection, before any
                // check on their results.
                int Viewer_id = getViewer(Comment_Viewer.SelectedValue);
                int content_id = getContent(Contributer_Email.SelectedValue, Content_Date.SelectedValue);
                string date = getDate(Comment_Date.SelectedValue, Viewer_id);
                // -1 is the "not found or failed" value from both lookups, and either one stops
                // the delete before the procedure is called.
                if (Viewer_id == -1 || content_id == -1)
                {
                    ClientScript.RegisterStartupScript(GetType(), "Error", ErrorMessage, true);
                    return;
                }

                SqlConnection con = new SqlConnection(connetionString);
                con.Open();
                SqlCommand Deletecomment = new SqlCommand("Delete_CommentText", con);


                Deletecomment.CommandType = CommandType.StoredProcedure;

                Deletecomment.Parameters.Add(new SqlParameter("@viewer_id", Viewer_id));
                Deletecomment.Parameters.Add(new SqlParameter("@original_content_id", content_id));
                // The selected text from Comment_Date, together with the viewer and content IDs,
                // picks the comment to delete.
                Deletecomment.Parameters.Add(new SqlParameter("@Text", Comment_Date.SelectedValue));

                // ExecuteReader only runs the procedure. The success alert is registered once it
                // returns without throwing.
                using (SqlDataReader reader = Deletecomment.ExecuteReader())
                {

                    ClientScript.RegisterStartupScript(GetType(), "SuccessMessage", SuccessMessage, true);

                    Deletecomment.Dispose();
                    reader.Close();



                }
                con.Close();
            }
            catch (Exception)
            {
                ClientScript.RegisterStartupScript(GetType(), "Error", ErrorMessage, true);
            }
        }
        /// <summary>
        /// Sends the user back to Profile.aspx and ends the current response.
        /// </summary>
        public void Redirect(object sender, System.EventArgs args)
        {
            Response.Redirect("Profile.aspx");
        }
    }
}
