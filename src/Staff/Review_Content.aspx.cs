/*
 * Lets a reviewer accept or reject content that appears in to_be_reviewed. Page_Load fills DDL2
 * with Accept and Reject once, and on every request it rebuilds the content table from
 * to_be_reviewed joined with Content. On the first request it also fills DDL from each row's
 * second column. Submit sends the reviewer ID from Session["ID"], the selected DDL value as the
 * content ID, and the accept or reject choice to the reviewer_filter_content stored procedure,
 * then shows an alert for the result.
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
    public partial class Reviewcontent : System.Web.UI.Page
    {
        /// <summary>
        /// Set from the session in Submit on each postback; it is not kept between requests.
        /// </summary>
        int My_ID;
        string connetionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString;
        string SuccessMessage = "window.onload=function(){ alert('Added Successfully! please refresh the page');}";
        string ErrorMessage = "window.onload=function(){ alert('Try again please!');}";
        protected void Page_Load(object sender, EventArgs e)
        {

        // Both lists keep their items through view state after the first load, so they are cleared
        // and filled only then.
        if (!IsPostBack)
        {
        DDL.Items.Clear();
        DDL2.Items.Clear();


        DDL2.Items.Add("Accept");
        DDL2.Items.Add("Reject");
        }

       
            SqlConnection connection = new SqlConnection(connetionString);
        connection.Open();

            SqlCommand read1;
            string read_cmd1;
            // Both tables are read with select *, so the column positions used below depend on the
            // column order of to_be_reviewed and then Content.
            read_cmd1 = "select * from to_be_reviewed t inner Join Content c on t.ID=c.ID";
            read1 = new SqlCommand(read_cmd1, connection);
            using (SqlDataReader readerr = read1.ExecuteReader())
            {

                TableRow Table_r = new TableRow();
                TableCell Tbl_c = new TableCell();
                Tbl_c.Text = "ID:  ";
                TableCell Tbl_c1= new TableCell();
                Tbl_c1.Text ="Link:  ";
                TableCell Tbl_c2 = new TableCell();
                Tbl_c2.Text = "UPloaded At:  ";
                TableCell Tbl_c3 = new TableCell();
                Tbl_c3.Text = "Contrbuter ID:  ";
                TableCell Tbl_c4 = new TableCell();
                Tbl_c4.Text = "Category:  ";
                TableCell Tbl_c5 = new TableCell();
                Tbl_c5.Text = "Subcategory:  ";
                TableCell Tbl_c6 = new TableCell();
                Tbl_c6.Text = "Type:  ";

                Table_r.Cells.Add(Tbl_c);
                Table_r.Cells.Add(Tbl_c1);
                Table_r.Cells.Add(Tbl_c2);
                Table_r.Cells.Add(Tbl_c3);
                Table_r.Cells.Add(Tbl_c4);
                Table_r.Cells.Add(Tbl_c5);
                Table_r.Cells.Add(Tbl_c6);
                ContentsTable.Rows.Add(Table_r);
                while (readerr.Read())
                {
                    TableRow Row = new TableRow();
                    // Starting at 1 leaves column 0 out of the table. Each row therefore has
                    // FieldCount minus one cells, which can differ from the seven header labels.
                    for (int i = 1; i < readerr.FieldCount; i++)
                    {
                        // Column 1 fills DDL only on first load. Submit later parses that value as
                        // the content ID, so it must be numeric.
                        if(i==1 && !IsPostBack)
                        {
                            DDL.Items.Add(readerr.GetValue(1)+"");
                        }
                        TableCell Cell = new TableCell();
                        Cell.Text = HttpUtility.HtmlEncode(readerr.GetValue(i) + " ");
                        Row.Cells.Add(Cell);
                    }
                    ContentsTable.Rows.Add(Row);
                   
                }
                readerr.Close();
            }
            connection.Close();

        }
        
        public void Submit(object sender, System.EventArgs args)
        {

        // Convert.ToInt32 returns 0 when Session["ID"] is missing, so the call then goes ahead
        // with reviewer ID 0.
        My_ID = Convert.ToInt32(Session["ID"]);

        // True only when Accept is chosen; any other value, including Reject, gives false.
        bool status = DDL2.SelectedValue.Equals("Accept");

        try
        {
            // the chosen content's ID
            int Original_content = Convert.ToInt32(DDL.SelectedValue);
            //use procedure

            SqlConnection con = new SqlConnection(connetionString);
            con.Open();
            SqlCommand Updating = new SqlCommand("reviewer_filter_content", con);

            Updating.CommandType = CommandType.StoredProcedure;
            Updating.Parameters.Add(new SqlParameter("@reviewer_id", My_ID));
            Updating.Parameters.Add(new SqlParameter("@original_content", Original_content));
            Updating.Parameters.Add(new SqlParameter("@status", status));


            // ExecuteReader only runs the procedure. The success alert is registered once it
            // returns without throwing.
            using (SqlDataReader reader = Updating.ExecuteReader())
            {

                ClientScript.RegisterStartupScript(GetType(), "SuccessMessage", SuccessMessage, true);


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
        /// Sends the user back to Profile.aspx.
        /// </summary>
        public void Redirect(object sender, System.EventArgs args)
        {
                  Response.Redirect("Profile.aspx");
        }
    }
}
