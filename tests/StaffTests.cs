/*
 * Runs the reviewer and content manager pages through Browser. A staff user from Site.User presses
 * Switch to reach the profile page, then one of its buttons to reach each staff page. Content,
 * requests, comments and events are prepared first with the Site helpers, and the tests then
 * assert on the tables the staff pages render. Row turns cell texts into a regex, so rows match
 * whatever whitespace lies between and after cells.
 */
using System;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests;

/// <summary>The staff jobs: profile, types, categories, assigning requests, deleting comments, review and filter.</summary>
public class StaffTests
{
    [Fact]
    public void ProfileShowsDetailsNotificationsAndRequestStatistics()
    {
        // AcceptedContent yields the id of content that a reviewer and a content manager both
        // accepted, plus the category it was filed under.
        string content = Site.AcceptedContent(out _, out _, out _, out var kinds);
        var staff = Site.User("reviewer", out string email);
        string place = Site.NewName("place"), what = Site.NewName("event");
        // The viewer's working place is set so that request statistics by place can be checked
        // below.
        var viewer = Site.User("viewer", out string viewerEmail, ("WorkingPlaceName_reg", place));
        Site.CreateEvent(viewer, what);
        // This viewer makes one request for the existing content, which is why both counts below
        // are 1.
        viewer.Get("Apply_Existing_Request.aspx").Click("button3", ("original_content_id", content));

        var profile = staff.Click("Switch");
        Assert.Contains("<td>Email: " + email + "</td>", profile.Html);
        Assert.DoesNotContain(Site.Password, profile.Html);
        // The notification row gives each event field after ",  "; the date entered as 2030-01-02
        // 20:00:00 is shown as 01/02/2030 20:00:00.
        Assert.Matches(Row(",  " + what, ",  01/02/2030 20:00:00", ",  Hall", ",  Cairo", ",  Band"), profile.Click("Notification_Button").Html);
        // Button1 must give a row with the content id and count 1; button2 must give one with the
        // place, the category and count 1.
        Assert.Matches(Row(content, "1"), profile.Click("Button1").Html);
        Assert.Matches(Row(place, kinds.category, "1"), profile.Click("button2").Html);
        // button4 leads a reviewer to ReviewContent1.aspx and a content manager to filter.aspx.
        Assert.EndsWith("/ReviewContent1.aspx", profile.Click("button4").Url);
        Assert.EndsWith("/filter.aspx", Site.User("content manager", out _).Click("Switch").Click("button4").Url);
    }

    [Fact]
    public void CreateTypeListsTheNewType()
    {
        var staff = Site.User("content manager", out _).Click("Switch").Click("button3");
        string type = Site.NewName("type");
        // The response to creating the type must already list it in its own cell.
        Assert.Matches(Row(type), staff.Click("button3", ("type", type)).Html);
    }

    [Fact]
    public void CreateCategoryListsTheCategoryWithEachSubcategory()
    {
        var staff = Site.User("reviewer", out _).Click("Switch").Click("button5");
        string category = Site.NewName("cat"), sub = Site.NewName("sub"), second = Site.NewName("sub");
        staff.Click("button3", ("Cat", category), ("SubCat", sub));
        // The same category is posted twice with different subcategories, and a fresh Get must
        // show one row for each pair.
        staff.Click("button3", ("Cat", category), ("SubCat", second));
        string html = staff.Get("CreateCat_SubCat.aspx").Html;
        Assert.Matches(Row(category, sub), html);
        Assert.Matches(Row(category, second), html);
    }

    [Fact]
    public void AssignedRequestReachesTheContributor()
    {
        // Both requests name no contributor; the second has an ampersand, so its text is compared
        // HTML-encoded.
        string other = Site.NewRequest(null, out _, out string otherEmail), info = Site.NewRequest(null, out _, out string viewerEmail, "Q&A ");
        var contributor = Site.User("contributor", out string email);
        // Before it is assigned, the request does not reach the new contributor.
        Assert.DoesNotContain(WebUtility.HtmlEncode(info), contributor.Get("Receive_New_Requests.aspx").Html);

        var staff = Site.User("content manager", out _).Click("Switch").Click("button6");
        Assert.Matches(Row(viewerEmail, WebUtility.HtmlEncode(info)), staff.Html);
        // Each Choose posts back and reloads the Info list, so after choosing the second viewer
        // the first viewer's request must be gone from it.
        staff.Choose("Viewer_Email", otherEmail).Choose("Viewer_Email", viewerEmail);
        Assert.Throws<InvalidOperationException>(() => staff.Option("Info", other));
        // Choosing the information and then a contributor assigns the request, after which the
        // contributor sees it with the "- from Viewer:" suffix.
        staff.Click("button1", ("Info", staff.Option("Info", info)));
        staff.Click("button4", ("Contributers", staff.Option("Contributers", email)));
        Assert.Contains(WebUtility.HtmlEncode(info) + "- from Viewer:", contributor.Get("Receive_New_Requests.aspx").Html);
    }

    [Fact]
    public void DeletedCommentIsNoLongerListed()
    {
        // The contributor's email is changed to one holding an ampersand, so the staff page must
        // encode it.
        string content = Site.AcceptedContent(out var contributor, out _, out _, out _), email = Site.NewName("a&b") + "@example.com";
        contributor.Get("Edit_Info.aspx").Click("button2", ("email_reg", email));
        var viewer = Site.User("viewer", out string viewerEmail);
        // The same viewer writes two comments an hour apart; only the first is deleted.
        string gone = Site.Comment(viewer, content, "2030-01-01 10:00:00"), kept = Site.Comment(viewer, content, "2030-01-01 11:00:00");

        var staff = Site.User("reviewer", out _).Click("Switch").Click("button7");
        // After choosing the contributor, the page must show the encoded email between dots.
        Assert.Contains("." + WebUtility.HtmlEncode(email) + ".", staff.Click("button1", ("Contributer_Email", staff.Option("Contributer_Email", email))).Html);
        // Site.Comments leaves the page listing the viewer's comments, and button3 deletes the one
        // chosen in Comment_Date.
        Site.Comments(staff, email, viewerEmail).Click("button3", ("Comment_Date", staff.Option("Comment_Date", gone)));
        staff.Get("Delete_Comment.aspx");
        // Only the Comment_Date list is checked, after reloading the page and choosing the same
        // contributor and viewer again.
        string comments = Regex.Match(Site.Comments(staff, email, viewerEmail).Html,
            "<select name=\"Comment_Date\".*?</select>", RegexOptions.Singleline).Value;
        Assert.Contains(kept, comments);
        Assert.DoesNotContain(gone, comments);
    }

    [Fact]
    public void ReviewedContributorIsNoLongerListedForReview()
    {
        // The last name and the link both hold ampersands, so the review page must encode them.
        var contributor = Site.User("contributor", out string email, ("LastName_reg", "Lee & Co"));
        string link = Site.NewName("http://x/?a=1&b=");
        Site.Upload(contributor, Site.Kinds(), link);

        var reviewer = Site.User("reviewer", out _).Click("Switch").Click("button4");
        Assert.Contains("<td>Lee &amp; Co </td>", reviewer.Html);
        // Choosing the contributor in DDL shows the link; accepting then returns to
        // ReviewContent1.aspx, which must no longer list the contributor.
        Assert.Contains(WebUtility.HtmlEncode(link), reviewer.Click("button1", ("DDL", reviewer.Option("DDL", email))).Html);
        reviewer.Click("button1", ("AorR", "Accept"));
        Assert.EndsWith("/ReviewContent1.aspx", reviewer.Url);
        Assert.DoesNotContain(email, reviewer.Html);
    }

    [Fact]
    public void ContentTheManagerRejectsStaysOutOfTheSearch()
    {
        var kinds = Site.Kinds();
        var contributor = Site.User("contributor", out string email);
        string link = Site.NewName("http://x/");
        Site.Upload(contributor, kinds, link);
        Site.Review(email);

        // The manager's rejection must remove the contributor from filter.aspx and keep the link
        // out of the search on Original.aspx.
        Assert.DoesNotContain(email, Site.Filter(email, "Reject").Get("filter.aspx").Html);
        Assert.DoesNotContain(link, contributor.Get("Original.aspx").Click("button3", ("Type_of_Content", kinds.type),
            ("Category_name", kinds.category)).Html);
    }

    [Fact]
    public void OnlyAReviewersAcceptSendsContentToTheFilter()
    {
        var kinds = Site.Kinds();
        var manager = Site.User("content manager", out _);
        // One manager browser checks filter.aspx before and after a new contributor's content is
        // reviewed with each decision; only Accept brings the email there.
        foreach (var (decision, filtered) in new[] { ("Accept", true), ("Reject", false) })
        {
            Site.Upload(Site.User("contributor", out string email), kinds, Site.NewName("http://x/"));
            Assert.DoesNotContain(email, manager.Get("filter.aspx").Html);
            Site.Review(email, decision);
            Assert.Equal(filtered, manager.Get("filter.aspx").Html.Contains(email));
        }
    }

    /// <summary>A regex for a run of adjacent table cells with the given texts (each may end in blanks).</summary>
    static string Row(params string[] cells)
    {
        // Each cell is regex-escaped and may end in blanks, with \s* allowing whitespace between
        // cells; Row("a", "1") gives <td>a\s*</td>\s*<td>1\s*</td>.
        return string.Join(@"\s*", cells.Select(c => "<td>" + Regex.Escape(c) + @"\s*</td>"));
    }
}
