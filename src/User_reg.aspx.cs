/*
 * Registers a new user from one form and signs them in. buttonClicked reads every textbox and
 * passes the values to the Register_User stored procedure. It takes the new id from the @user_id
 * output parameter into Session["ID"] and redirects to Home.aspx. User type, email, password and
 * names are sent as typed, and the birth date is parsed first. The nine working-place and
 * profession fields are sent as NULL when left empty.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;

public partial class User_reg : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }

    string connetionString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString;
    public void buttonClicked(Object sender, EventArgs args)
    {
        string UserType= UserType_reg.Text;
        string Email = email_reg.Text;
        string Password = password_reg.Text;
        string FirstName = FirstName_reg.Text;
        string MiddleName= MiddleName_reg.Text;
        string LastName= LastName_reg.Text;
        string BirthDate= BirthDate_reg.Text;
        string WorkingPlaceName= WorkingPlaceName_reg.Text;
        string WorkingPlaceType= WorkingPlaceType_reg.Text;
        string WorkingPlaceDescription= WorkingPlaceDescription_reg.Text;
        string Specilization= specilization_reg.Text;
        string PortofolioLink= portofoliolink_reg.Text;
        string YearsExperience= yearsexperience_reg.Text;
        string Hiredate= hiredate_reg.Text;
        string WorkingHours= workinghours_reg.Text;
        string PaymentRate= paymentrate_reg.Text;


        SqlConnection conn2 = new SqlConnection(connetionString);
        SqlCommand cmd = new SqlCommand("Register_User", conn2);
        cmd.CommandType= CommandType.StoredProcedure;
        cmd.Parameters.Add(new SqlParameter("@usertype", UserType));
        cmd.Parameters.Add(new SqlParameter("@email", Email));
        cmd.Parameters.Add(new SqlParameter("@password", Password));
        cmd.Parameters.Add(new SqlParameter("@firstname", FirstName));
        cmd.Parameters.Add(new SqlParameter("@middlename", MiddleName));
        cmd.Parameters.Add(new SqlParameter("@lastname", LastName));
        // Convert.ToDateTime uses the server's current culture, so 03/04/2000 may mean March or
        // April. An empty or unparseable box throws FormatException before any database call.
        cmd.Parameters.Add(new SqlParameter("@birth_date", Convert.ToDateTime(BirthDate)));



        
            // Every optional field follows the same rule: Length == 0 becomes DBNull.Value, so the
            // procedure receives NULL. Anything else, even a single space, is sent as the string.
            if (WorkingPlaceName.Length == 0)
            {
                cmd.Parameters.Add(new SqlParameter("@working_place_name", DBNull.Value));
            }
            else
            {
                cmd.Parameters.Add(new SqlParameter("@working_place_name", WorkingPlaceName));

            }
        if (WorkingPlaceType.Length == 0)
        {
            cmd.Parameters.Add(new SqlParameter("@working_place_type", DBNull.Value));
        }
        else
        {
            cmd.Parameters.Add(new SqlParameter("@working_place_type", WorkingPlaceType));

        }

        if (WorkingPlaceDescription.Length == 0)
        {
            cmd.Parameters.Add(new SqlParameter("@working_place_description", DBNull.Value));
        }
        else
        {
            cmd.Parameters.Add(new SqlParameter("@working_place_description", WorkingPlaceDescription));

        }
        if (Specilization.Length == 0)
        {
            cmd.Parameters.Add(new SqlParameter("@specilization ", DBNull.Value));
        }
        else
        {
            cmd.Parameters.Add(new SqlParameter("@specilization ", Specilization));
        }
        if (PortofolioLink.Length == 0)
        {
            cmd.Parameters.Add(new SqlParameter("@portofolio_link", DBNull.Value));
        }
        else
        {
            cmd.Parameters.Add(new SqlParameter("@portofolio_link", PortofolioLink));

        }

        if (YearsExperience.Length == 0)
        {
            cmd.Parameters.Add(new SqlParameter("@years_experience", DBNull.Value));
        }
        else
        {
            // Years of experience, working hours and payment rate go as strings. If the procedure
            // declares numeric parameters, SQL Server converts the text.
            cmd.Parameters.Add(new SqlParameter("@years_experience", YearsExperience));

        }
        if (Hiredate.Length == 0)
        {
            cmd.Parameters.Add(new SqlParameter("@hire_date", DBNull.Value));
        }
        else
        {
            // Unlike the birth date, the hire date is not parsed here; its text goes to the server
            // unchanged.
            cmd.Parameters.Add(new SqlParameter("@hire_date", Hiredate));

        }
        if (WorkingHours.Length == 0)
        {
            cmd.Parameters.Add(new SqlParameter("@working_hours", DBNull.Value));
        }
        else
        {
            cmd.Parameters.Add(new SqlParameter("@working_hours", WorkingHours));

        }
        if (PaymentRate.Length == 0)
        {
            cmd.Parameters.Add(new SqlParameter("@payment_rate", DBNull.Value));
        }
        else
        {
            cmd.Parameters.Add(new SqlParameter("@payment_rate", PaymentRate));

        }
        // Declared as an Int output, and read only after the reader below has been disposed.
        cmd.Parameters.Add("@user_id", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.Output;
        // The connection opens only after every parameter is built, so a bad birth date never
        // opens it.
        conn2.Open();
        using (var result = cmd.ExecuteReader())
        {
        }
        // output parameters are set once the reader is closed
        int Id = Convert.ToInt32(cmd.Parameters["@user_id"].Value);

            // The other pages use Session["ID"] to identify the user, so the new account is signed
            // in without a separate login.
            Session["ID"] = Id;

        conn2.Close();
        Response.Redirect("Home.aspx");

    }
}
