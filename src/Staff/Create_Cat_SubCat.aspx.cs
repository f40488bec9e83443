/*
 * Lets staff add a category together with a subcategory, and shows what the Sub_Category table
 * already holds. Page_Load runs on every request, postbacks included, and rebuilds the table from
 * a full read of Sub_Category. The Create_Cat_SubCat button handler calls two stored procedures in
 * turn on one connection. The first gets the category name, and the second gets that same name
 * plus the subcategory name. A browser alert then reports success, or reports failure for any
 * exception.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;
namespace Staff
{
    public partial class CreateCat_SubCat : System.Web.UI.Page
    {
        /// <summary>
        /// Read from the DefaultConnection entry in configuration when the page object is created;
        /// each handler opens its own connection with it.
        /// </summary>
        string connetionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString;
        /// <summary>
        /// Passed to RegisterStartupScript with addScriptTags set to true, so the page wraps it in
        /// a script tag. Assigning window.onload delays the alert until the page has loaded.
        /// </summary>
        string SuccessMessage = "window.onload=function(){ alert('Added Successfully! please refresh the page');}";
        string ErrorMessage = "window.onload=function(){ alert('Try again please!');}";
        protected void Page_Load(object sender, EventArgs e)
        {
            // Dynamically added table rows are not kept in view state, so this read runs on every
            // request to rebuild the table.
            SqlConnection connection = new SqlConnection(connetionString);
            connection.Open();
            SqlCommand read1;
            string read_cmd1;
            read_cmd1 = "select * from Sub_Category";
            read1 = new SqlCommand(read_cmd1, connection);
            using (SqlDataReader readerr = read1.ExecuteReader())
            {

                // The header has two cells while each data row gets FieldCount cells, so the
                // labels line up only with the table's first two columns.
                TableRow Table_r = new TableRow();
                TableCell Tbl_c = new TableCell();
                Tbl_c.Text = "Category:  ";
                TableCell Tbl_c1 = new TableCell();
                Tbl_c1.Text = "Subcategory:  ";
                Table_r.Cells.Add(Tbl_c);
                Table_r.Cells.Add(Tbl_c1);
                typeTable.Rows.Add(Table_r);
                while (readerr.Read())
                {
                    TableRow Row = new TableRow();
                    for (int i = 0; i < readerr.FieldCount; i++)
                    {
                        TableCell Cell = new TableCell();
                        // A DBNull value turns into an empty string here, so a null column shows
                        // as a single space.
                        Cell.Text = readerr.GetValue(i) + " ";
                        Row.Cells.Add(Cell);
                    }
                    typeTable.Rows.Add(Row);

                }
                readerr.Close();
            }
            connection.Close();

        }

        /// <summary>
        /// Both procedures share the same open connection, and no transaction wraps them. If the
        /// subcategory call throws, a category created by the first call stays in place.
        /// </summary>
        public void Create_Cat_SubCat(object sender, System.EventArgs args)
        {
            try
            {


                string CategoryName = Cat.Text;
                string SubcategoryName = SubCat.Text;

                using (SqlConnection con = new SqlConnection(connetionString))
                {
                    con.Open();
                    SqlCommand StaffCategory = new SqlCommand("Staff_Create_Category", con);
                    SqlCommand StaffSubcategory = new SqlCommand("Staff_Create_SubCategory", con);

                    StaffCategory.CommandType = CommandType.StoredProcedure;
                    StaffSubcategory.CommandType = CommandType.StoredProcedure;

                    StaffCategory.Parameters.Add(new SqlParameter("@category_name", CategoryName));

                    StaffSubcategory.Parameters.Add(new SqlParameter("@category_name", CategoryName));
                    StaffSubcategory.Parameters.Add(new SqlParameter("@subcategory_name", SubcategoryName));

                    // ExecuteReader only runs the procedure, and the reader is closed at once. It
                    // runs before the subcategory procedure, which receives the same category
                    // name.
                    using (SqlDataReader cate = StaffCategory.ExecuteReader())
                    {
                        cate.Close();
                    }

                    using (SqlDataReader subcate = StaffSubcategory.ExecuteReader())
                    {
                        subcate.Close();

                    }



                    // Reached only when both procedures return without throwing; otherwise the
                    // catch block registers the error alert instead.
                    ClientScript.RegisterStartupScript(GetType(), "SuccessMessage", SuccessMessage, true);

                    con.Close();
                }
            }
            catch (Exception)
            {
                ClientScript.RegisterStartupScript(GetType(), "ErrorMessage", ErrorMessage, true);
            }
        }
        /// <summary>
        /// Response.Redirect with only a URL ends the current response, so nothing after it runs.
        /// </summary>
        public void Redirect(object sender, System.EventArgs args)
        {
            Response.Redirect("Profile.aspx");
        }
    }
}
