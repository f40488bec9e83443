/*
 * Checks that the welcome page's two buttons lead to the login and registration pages by their
 * final URLs.
 */
using Xunit;

namespace Tests;

public class WelcomeTests
{
    [Fact]
    public void WelcomePageLeadsToLoginAndRegistration()
    {
        var b = new Browser().Get("Welcome_Page.aspx");
        Assert.EndsWith("/Login_User.aspx", b.Click("button").Url);
        Assert.EndsWith("/User_reg.aspx", b.Get("Welcome_Page.aspx").Click("button1").Url);
    }
}
