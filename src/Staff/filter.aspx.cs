/*
 * Lists each contributor who has content in to_be_filtered, both as a table and as a drop-down of
 * their emails. The table is rebuilt on every request, while the drop-down is filled only on first
 * load. Choosing an email stores it in Session["Cont"] and goes to filterCont.aspx, which reads
 * that value; Redirect goes to Profile.aspx.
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
	public partial class filter : System.Web.UI.Page
	{
        

		string connetionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString;

		protected void Page_Load(object sender, EventArgs e)
		{

			// Drop-down items survive postbacks in view state, so filling them again on a postback
			// would list every email twice.
			if (!IsPostBack)
			{
				
				fill();
			}
			// Rows added to a Table in code are not kept across postbacks, so the listing is
			// queried and rebuilt on every request.
			SqlConnection cnn;
			SqlCommand myCommand;
			string Sql;
			cnn = new SqlConnection(connetionString);

			cnn.Open();
			// DISTINCT over the four user columns shows a contributor with several pending items
			// only once.
			Sql = "select distinct u.email, u.first_name,u.middle_name,u.last_name from(((Content con inner join to_be_filtered r on r.ID = con.ID) inner join Contributor c  on con.contributer_id = c.ID) inner join[User] u on c.ID = u.ID)";
			myCommand = new SqlCommand(Sql, cnn);

			using (SqlDataReader reader = myCommand.ExecuteReader())
			{
				TableRow head = new TableRow();
				TableCell head_cell1 = new TableCell();
				head_cell1.Text = "Email:  ";

				TableCell head_cell2 = new TableCell();
				head_cell2.Text = "First Name:  ";

				TableCell head_cell3 = new TableCell();
				head_cell3.Text = "Middle Name:  ";

				TableCell head_cell4 = new TableCell();
				head_cell4.Text = "Last Name:  ";

				head.Cells.Add(head_cell1);
				head.Cells.Add(head_cell2);
				head.Cells.Add(head_cell3);
				head.Cells.Add(head_cell4);
				ContributersTable.Rows.Add(head);
				while (reader.Read())
				{

					TableRow row = new TableRow();
					for (int i = 0; i < reader.FieldCount; i++)
					{

						TableCell cell = new TableCell();
						// A NULL middle name comes out as a single space, and encoding stops
						// stored text from being rendered as markup.
						cell.Text = HttpUtility.HtmlEncode(reader.GetValue(i) + " ");
						row.Cells.Add(cell);



					}

					ContributersTable.Rows.Add(row);

				}
				reader.Close();
			}
			cnn.Close();
		}


		public void fill()
		{
			SqlConnection cnn;
			SqlCommand myCommand;
			string Sql = "";
			cnn = new SqlConnection(connetionString);

			cnn.Open();
			Sql = "select distinct u.email, u.first_name,u.middle_name,u.last_name from(((Content con inner join to_be_filtered r on r.ID = con.ID) inner join Contributor c  on con.contributer_id = c.ID) inner join[User] u on c.ID = u.ID)";
			myCommand = new SqlCommand(Sql, cnn);

			using (SqlDataReader reader = myCommand.ExecuteReader())
			{

				while (reader.Read())
				{

					for (int i = 0; i < reader.FieldCount; i++)
					{
						if (i == 0)
						{
							// Only column 0, the email, goes into the list, so each item's text
							// and value are that email.
							DDL.Items.Add("" + reader.GetValue(i));

						}
					}

				}
				reader.Close();
			}
			cnn.Close();
		}
		public void Submit(object sender, EventArgs args)
		{

		}
		public void Choose1(object sender, EventArgs args)
		{
			Session["Cont"] = DDL.SelectedValue;
			Response.Write(HttpUtility.HtmlEncode(Session["Cont"] + ""));
			Response.Redirect("filterCont.aspx");
		}
		public void Redirect(object sender, EventArgs args)
		{
			Response.Redirect("Profile.aspx");
		}


	}
}
