using System;
using System.Linq;
using MySqlConnector;

namespace Tests;

/// <summary>
/// The steps that many tests take through the pages: making users, logging in, making content
/// types and categories, uploading content and getting it accepted by a reviewer and a content
/// manager. Users and names are new for each call, so tests don't see each other's rows.
/// </summary>
public static class Site
{
    public const string Password = "secret";

    public static string NewName(string prefix)
    {
        return prefix + Guid.NewGuid().ToString("N").Substring(0, 10);
    }

    /// <summary>
    /// Registers a user with User_reg.aspx (the fields given override the defaults, the others of
    /// its role stay empty); the browser returned is on Home.aspx with the new user's session.
    /// </summary>
    public static Browser Register(string type, out string email, params (string, string)[] fields)
    {
        email = NewName(type.Replace(" ", "")) + "@example.com";
        var b = new Browser().Get("User_reg.aspx").Click("button2", new[] {
            ("UserType_reg", type), ("email_reg", email), ("password_reg", Password), ("FirstName_reg", "Ann"),
            ("MiddleName_reg", "Marie"), ("LastName_reg", "Lee"), ("BirthDate_reg", "1990-05-01") }.Concat(fields).ToArray());
        if (!b.Url.EndsWith("/Home.aspx"))
            throw new InvalidOperationException("registration failed: " + b.Html);
        return b;
    }

    public static Browser Login(string email, string password = Password)
    {
        return new Browser().Get("Login_User.aspx").Click("button3", ("Email_Login", email), ("Password_Login", password));
    }

    /// <summary>A new user of the given type, logged in.</summary>
    public static Browser User(string type, out string email, params (string, string)[] fields)
    {
        Register(type, out email, fields);
        return Login(email);
    }

    /// <summary>Makes a new content type and a new category with one subcategory through the staff pages.</summary>
    public static (string type, string category, string sub) Kinds()
    {
        var staff = User("reviewer", out _);
        string type = NewName("type"), category = NewName("cat"), sub = NewName("sub");
        staff.Get("CreateType.aspx").Click("button3", ("type", type));
        staff.Get("CreateCat_SubCat.aspx").Click("button3", ("Cat", category), ("SubCat", sub));
        return (type, category, sub);
    }

    /// <summary>Uploads original content as the logged-in contributor and returns the page's message.</summary>
    public static string Upload(Browser contributor, (string type, string category, string sub) kinds, string link)
    {
        return contributor.Get("Upload_Original_Content.aspx").Click("button", ("ContentType", kinds.type),
            ("category_id", kinds.category), ("subcategory_name", kinds.sub), ("link", link)).Html;
    }

    /// <summary>A reviewer reviews the contributor's first waiting content.</summary>
    public static Browser Review(string contributorEmail, string decision = "Accept")
    {
        var reviewer = User("reviewer", out _);
        reviewer.Get("ReviewContent1.aspx");
        reviewer.Click("button1", ("DDL", reviewer.Option("DDL", contributorEmail)));
        return reviewer.Click("button1", ("AorR", decision));
    }

    /// <summary>A content manager filters the contributor's first waiting content.</summary>
    public static Browser Filter(string contributorEmail, string decision = "Accept")
    {
        var manager = User("content manager", out _);
        manager.Get("filter.aspx");
        manager.Click("button1", ("DDL", manager.Option("DDL", contributorEmail)));
        return manager.Click("button1", ("AorR", decision));
    }

    /// <summary>A new contributor with one piece of content that a reviewer and a content manager accepted; returns its id.</summary>
    public static string AcceptedContent(out Browser contributor, out string email, out string link,
        out (string type, string category, string sub) kinds, params (string, string)[] fields)
    {
        kinds = Kinds();
        contributor = User("contributor", out email, fields);
        link = NewName("http://x/");
        Upload(contributor, kinds, link);
        string id = contributor.Get("Delete_My_Content.aspx").Option("drop", link);
        Review(email);
        Filter(email);
        return id;
    }

    /// <summary>
    /// A new viewer asks the contributor (none for a null email) for new content; returns the
    /// request's information, which starts with the prefix given.
    /// </summary>
    public static string NewRequest(string contributorEmail, out Browser viewer, out string viewerEmail, string prefix = "wish")
    {
        viewer = User("viewer", out viewerEmail);
        string information = NewName(prefix);
        viewer.Get("Apply_New_Request.aspx").Click("button4", ("information", information),
            ("contributor_id", contributorEmail == null ? "" : Id(contributorEmail) + ""));
        return information;
    }

    /// <summary>The viewer creates an event with the description given.</summary>
    public static void CreateEvent(Browser viewer, string description)
    {
        viewer.Get("viewer_create_event.aspx").Click("button2", ("City", "Cairo"), ("event_date_time", "2030-01-02 20:00:00"),
            ("description", description), ("entartainer", "Band"), ("location", "Hall"));
    }

    /// <summary>The viewer writes a new comment on the content at the time given; returns its text.</summary>
    public static string Comment(Browser viewer, string id, string time)
    {
        string text = NewName("comment");
        viewer.Get("Write_Comment.aspx").Click("button6", ("comment_text", text),
            ("original_content_id", id), ("written_time", time));
        return text;
    }

    /// <summary>Chooses the contributor and the viewer on Delete_Comment.aspx, where the staff member is; returns it with the viewer's comments listed.</summary>
    public static Browser Comments(Browser staff, string contributorEmail, string viewerEmail)
    {
        staff.Click("button1", ("Contributer_Email", staff.Option("Contributer_Email", contributorEmail))).Click("button2");
        return staff.Click("button4", ("Comment_Viewer", staff.Option("Comment_Viewer", viewerEmail)));
    }

    public static int Id(string email)
    {
        return Convert.ToInt32(Scalar("select ID from user where email = @email", ("@email", email)));
    }

    /// <summary>Runs SQL on the site's MariaDB (the socket in MARIADB_SOCKET), for what no page writes.</summary>
    public static object Scalar(string sql, params (string, object)[] parameters)
    {
        var builder = new MySqlConnectionStringBuilder { Server = Environment.GetEnvironmentVariable("MARIADB_SOCKET"),
            ConnectionProtocol = MySqlConnectionProtocol.UnixSocket, UserID = "root", Database = "content_site" };
        using var connection = new MySqlConnection(builder.ConnectionString);
        connection.Open();
        using var command = new MySqlCommand(sql, connection);
        foreach (var (name, value) in parameters)
            command.Parameters.AddWithValue(name, value);
        return command.ExecuteScalar();
    }
}
