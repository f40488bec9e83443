/*
 * Covers the pages every role shares: registering, logging in and off, Home's buttons, the
 * searches and Edit_Info. Each test starts from a new user made with Site.Register or Site.User,
 * then asserts either on the URL the browser landed on or on text in the returned HTML.
 */
using Xunit;

namespace Tests;

/// <summary>The jobs every user has: registration, login, Home and its pages, log off.</summary>
public class UserTests
{
    [Fact]
    public void RegistrationLogsTheNewUserIn()
    {
        // The browser Register returns keeps the new session, so Edit_Info opens without a login,
        // and button7 shows the stored email.
        var b = Site.Register("viewer", out string email);
        Assert.Contains(email, b.Get("Edit_Info.aspx").Click("button7").Html);
    }

    [Fact]
    public void LoginLeadsHome()
    {
        Site.Register("contributor", out string email);
        Assert.EndsWith("/Home.aspx", Site.Login(email).Url);
    }

    [Fact]
    public void WrongPasswordGetsTheLoginAlert()
    {
        Site.Register("viewer", out string email);
        // With a wrong password the browser stays on the login page, and the page carries the
        // alert script.
        var b = Site.Login(email, "wrong");
        Assert.EndsWith("/Login_User.aspx", b.Url);
        Assert.Contains("alert('Invalid inputs", b.Html);
    }

    [Fact]
    public void DeactivatedAccountCannotLogIn()
    {
        // Deactivating leads to the welcome page, and a later login with the right password must
        // get the same alert as a wrong one.
        var b = Site.User("viewer", out string email).Get("Deactivate_Acc.aspx").Click("button1");
        Assert.EndsWith("/Welcome_Page.aspx", b.Url);
        Assert.Contains("alert('Invalid inputs", Site.Login(email).Html);
    }

    [Theory]
    [InlineData("viewer", "/viewer_page.aspx")]
    [InlineData("contributor", "/Contributor_Page.aspx")]
    [InlineData("reviewer", "/Profile.aspx")]
    public void SwitchLeadsToTheRolesPage(string type, string page)
    {
        // The reviewer's Switch lands on Profile.aspx, and the other two roles land on their own
        // pages.
        Assert.EndsWith(page, Site.User(type, out _).Click("Switch").Url);
    }

    [Fact]
    public void HomeButtonsLeadToTheirPages()
    {
        var b = Site.User("viewer", out _);
        // Home.aspx is loaded again before each click, since every click leaves the browser on
        // another page.
        foreach (var (button, page) in new[] { ("Edit_Information", "/Edit_Info.aspx"), ("Button1", "/Original.aspx"),
            ("Button2", "/Cont_name.aspx"), ("Button3", "/Order_Contributer.aspx"), ("Button4", "/OriginalCont_search.aspx"),
            ("Deactivate_the_account", "/Deactivate_Acc.aspx"), ("Button5", "/Log_Off.aspx") })
            Assert.EndsWith(page, b.Get("Home.aspx").Click(button).Url);
    }

    [Fact]
    public void SearchByTypeAndCategoryShowsAcceptedContent()
    {
        Site.AcceptedContent(out Browser contributor, out _, out string link, out var kinds);
        // The link shows for its own type and category but not for a new type name that has no
        // content.
        Assert.Contains(link, contributor.Get("Original.aspx").Click("button3", ("Type_of_Content", kinds.type), ("Category_name", kinds.category)).Html);
        Assert.DoesNotContain(link, contributor.Get("Original.aspx").Click("button3", ("Type_of_Content", Site.NewName("type"))).Html);
    }

    [Fact]
    public void OriginalContentOfAllOrOfOneContributor()
    {
        string first = Site.NewName("First");
        // The first contributor gets a unique first name, so the search can pick it by the full
        // name with the default "Marie Lee".
        Site.AcceptedContent(out Browser b, out _, out string link, out _, ("FirstName_reg", first));
        Site.AcceptedContent(out _, out _, out string other, out _);
        string mine = b.Get("OriginalCont_search.aspx").Click("button2", ("contributor_reg", first + " Marie Lee")).Html;
        Assert.Contains(link, mine);
        Assert.DoesNotContain(other, mine);
        // Without a contributor name, button2 lists content of all contributors, including the
        // other one.
        Assert.Contains(other, b.Get("OriginalCont_search.aspx").Click("button2").Html);
    }

    [Fact]
    public void ContributorsAreFoundByName()
    {
        string first = Site.NewName("First");
        var b = Site.User("contributor", out string email, ("FirstName_reg", first));
        Assert.Contains(email, b.Get("Cont_name.aspx").Click("button3", ("FullName", first)).Html);
    }

    [Fact]
    public void ContributorsAreListedByExperience()
    {
        var b = Site.User("contributor", out string junior, ("yearsexperience_reg", "40"));
        Site.Register("contributor", out string senior, ("yearsexperience_reg", "41"));
        string order = b.Get("Order_Contributer.aspx").Html;
        // The senior, with 41 years, must appear before the junior, with 40; the > 0 check also
        // fails if the email is missing, since IndexOf then gives -1.
        Assert.True(order.IndexOf(senior) < order.IndexOf(junior) && order.IndexOf(senior) > 0);
    }

    [Fact]
    public void EditInfoShowsAndUpdatesEachField()
    {
        var b = Site.User("viewer", out _).Get("Edit_Info.aspx");
        string email = Site.NewName("new") + "@example.com";
        // Each field is changed by its own button, and the password change is why the login below
        // uses "other".
        b.Click("button2", ("email_reg", email));
        b.Click("button1", ("password_reg", "other"));
        b.Click("button3", ("FirstName_reg", "Bea"));
        b.Click("button4", ("MiddleName_reg", "Joy"));
        b.Click("button5", ("LastName_reg", "Kay"));
        b.Click("button6", ("BirthDate_reg", "2000-02-03"));

        // Logging in with the new email and password proves the first two changes; buttons 7 to 12
        // then show each stored value, the birth date as 02/03/2000.
        b = Site.Login(email, "other").Get("Edit_Info.aspx");
        foreach (var (button, box, value) in new[] { ("button7", "email_reg", email), ("button8", "password_reg", "other"),
            ("button9", "FirstName_reg", "Bea"), ("button10", "MiddleName_reg", "Joy"), ("button11", "LastName_reg", "Kay"),
            ("button12", "BirthDate_reg", "02/03/2000") })
            Assert.Contains("value=\"" + value, b.Click(button).Html);
    }

    [Fact]
    public void LogOffEndsTheSession()
    {
        var b = Site.User("viewer", out _).Get("Log_Off.aspx");
        // button2 returns to Home with the session kept, and button1 leads to the welcome page,
        // after which Switch on Home stays on Home.aspx.
        Assert.EndsWith("/Home.aspx", b.Click("button2").Url);
        Assert.EndsWith("/Welcome_Page.aspx", b.Get("Log_Off.aspx").Click("button1").Url);
        Assert.EndsWith("/Home.aspx", b.Get("Home.aspx").Click("Switch").Url);
    }

    [Fact]
    public void PagesOpenWithoutTheirExtension()
    {
        // A browser with no session gets the welcome page by its name without .aspx, and the Login
        // button shows it is that page.
        Assert.Contains("value=\"Login\"", new Browser().Get("Welcome_Page").Html);
    }
}
