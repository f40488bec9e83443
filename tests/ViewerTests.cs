/*
 * Checks each viewer action through another page that shows its effect. Each test makes fresh
 * users and uniquely named data through Site, acts as a viewer with Browser.Get and Click, then
 * reads the resulting HTML as a contributor, reviewer or content manager. Helpers at the end build
 * advertisement rows and fetch the staff comment listing, so assertions compare exact table cells.
 * Owner-only tests first try the edit or delete as a second viewer and confirm nothing changed.
 */
using Xunit;

namespace Tests;

/// <summary>
/// The viewer's jobs. Their pages show nothing themselves, so each test looks where the result
/// shows: a contributor's notifications and requests, a staff member's pages, the content search,
/// the advertisements.
/// </summary>
public class ViewerTests
{
    /// <summary>
    /// Written time of the first comment in each comment test; the edit and delete forms name the
    /// comment by content id plus this time, so it must match what Site.Comment was given.
    /// </summary>
    const string Written = "2026-01-02 10:00:00";

    [Fact]
    public void CreatedEventReachesAContributorsNotifications()
    {
        var contributor = Site.User("contributor", out _);
        var viewer = Site.User("viewer", out _);
        string description = Site.NewName("party");
        Site.CreateEvent(viewer, description);
        // The pattern expects the description, then a Hall cell, then a Cairo cell; each literal
        // pipe is escaped as \\| so the regex does not read it as alternation.
        Assert.Matches(description + "   \\|</td><td>Hall   \\|</td><td>Cairo", contributor.Get("Show_Notification.aspx").Click("Button2").Html);
    }

    [Fact]
    public void ExistingRequestCountsInMostOrderedContent()
    {
        string id = Site.AcceptedContent(out _, out _, out _, out _);
        var viewer = Site.User("viewer", out _);
        viewer.Get("Apply_Existing_Request.aspx").Click("button3", ("original_content_id", id));
        // The content is new, so one request gives the count cell 1.
        Assert.Contains("<td>" + id + "</td><td>1</td>", Site.User("reviewer", out _).Get("Profile.aspx").Click("Button1").Html);
    }

    [Fact]
    public void NewRequestReachesTheNamedContributor()
    {
        var contributor = Site.User("contributor", out string email);
        string information = Site.NewRequest(email, out _, out _);
        Assert.Contains(information, contributor.Get("Receive_New_Requests.aspx").Html);
    }

    [Fact]
    public void DeletedNewRequestIsGoneAndAnotherViewersStays()
    {
        var contributor = Site.User("contributor", out string email);
        string gone = Site.NewRequest(email, out var viewer, out _), kept = Site.NewRequest(email, out _, out _);
        // The contributor's request page is loaded before the loop so Option can look up each
        // request's id from its drop list.
        contributor.Get("Receive_New_Requests.aspx");
        foreach (string request in new[] { gone, kept })
            viewer.Get("Delete_New_Request.aspx").Click("button5", ("request_id", contributor.Option("drop", request)));
        string html = contributor.Get("Receive_New_Requests.aspx").Html;
        Assert.Contains(kept, html);
        Assert.DoesNotContain(gone, html);
    }

    [Fact]
    public void RatingShowsOnTheOriginalContent()
    {
        string id = Site.AcceptedContent(out var contributor, out _, out string link, out _);
        // Two separate viewers rate 4 and 5, so the average shown is (4+5)/2 = 4.50.
        foreach (string rating in new[] { "4", "5" })
        {
            var viewer = Site.User("viewer", out _);
            viewer.Get("Rating_Original_Content.aspx").Click("button7", ("original_content_id", id), ("rating_value", rating));
        }
        // Newlines and tabs are stripped so the regex can skip any cells between the link and the
        // rating cell on one line.
        Assert.Matches(link + "</td>(<td>[^<]*</td>)*<td>4\\.50</td>", contributor.Get("OriginalCont_search.aspx").Click("button2").Html.Replace("\n", "").Replace("\t", ""));
    }

    [Fact]
    public void WrittenCommentShowsToStaff()
    {
        string id = Site.AcceptedContent(out _, out string contributor, out _, out _);
        var viewer = Site.User("viewer", out string email);
        string text = Site.Comment(viewer, id, Written);
        Assert.Contains(">" + text + "<", Comments(contributor, email));
    }

    [Fact]
    public void EditedCommentShowsItsNewText()
    {
        string id = Site.AcceptedContent(out _, out string contributor, out _, out _);
        var viewer = Site.User("viewer", out string email);
        string old = Site.Comment(viewer, id, Written), text = Site.NewName("edited");
        viewer.Get("Edit_Comment.aspx").Click("Edit2", ("comment_text", text),
            ("original_content_id", id), ("last_written_time", Written), ("updated_written_time", "2026-01-03 11:00:00"));
        string html = Comments(contributor, email);
        Assert.Contains(">" + text + "<", html);
        // The edit form names the old comment by its written time and moves it to a new time, so
        // the old text must no longer appear.
        Assert.DoesNotContain(old, html);
    }

    [Fact]
    public void DeletedCommentIsGoneAndTheOtherStays()
    {
        string id = Site.AcceptedContent(out _, out string contributor, out _, out _);
        var viewer = Site.User("viewer", out string email);
        // The second comment gets a later time so deleting by Written matches only the first.
        string gone = Site.Comment(viewer, id, Written), kept = Site.Comment(viewer, id, "2026-01-02 11:00:00");
        viewer.Get("Delete_Commentt.aspx").Click("Delete2", ("original_content_id", id), ("written_time", Written));
        string html = Comments(contributor, email);
        Assert.Contains(">" + kept + "<", html);
        Assert.DoesNotContain(gone, html);
    }

    [Fact]
    public void CreatedAdShows()
    {
        Assert.Contains(Row(out string description, out string location), Advertise(description, location).Html);
    }

    [Fact]
    public void EditedAdShowsItsNewDescriptionAndLocationButOnlyItsOwners()
    {
        string old = Row(out string description, out string location);
        var viewer = Advertise(description, location);
        string id = viewer.Option("DropEvents", description), row = Row(out string newDescription, out string newLocation);
        // A second viewer tries to edit the ad; the owner's listing must still show the old row.
        Site.User("viewer", out _).Get("Edit_Ad.aspx").Click("Edit", ("Ad_id", id), ("description", "x"), ("location", "y"));
        Assert.Contains(old, viewer.Get("Show_Advertisements.aspx").Click("Show").Html);
        viewer.Get("Edit_Ad.aspx").Click("Edit", ("Ad_id", id), ("description", newDescription), ("location", newLocation));
        string html = viewer.Get("Show_Advertisements.aspx").Click("Show").Html;
        Assert.Contains(row, html);
        // The old description must be gone, not just joined by the new row.
        Assert.DoesNotContain(description, html);
    }

    [Fact]
    public void DeletedAdIsGoneAndTheOthersStayButOnlyItsOwnerDeletesIt()
    {
        string row = Row(out string description, out string location);
        var viewer = Advertise(description, location);
        string id = viewer.Option("DropEvents", description), other = Row(out string otherDescription, out string otherLocation);
        // A second viewer's delete must leave the row in place.
        Site.User("viewer", out _).Get("Delete_Ads.aspx").Click("Delete", ("Ad_id", id));
        Assert.Contains(row, viewer.Get("Show_Advertisements.aspx").Click("Show").Html);
        viewer.Get("Delete_Ads.aspx").Click("Delete", ("Ad_id", id));
        // Creating the other ad also returns the listing, so one page shows both that it stays and
        // that the deleted one is gone.
        string html = Advertise(otherDescription, otherLocation).Html;
        Assert.Contains(other, html);
        Assert.DoesNotContain(description, html);
    }

    /// <summary>Delete_Comment.aspx as a staff member sees it with the contributor and the viewer chosen.</summary>
    static string Comments(string contributorEmail, string viewerEmail)
    {
        // A content manager's fresh session opens the staff page; Site.Comments picks the two
        // emails.
        return Site.Comments(Site.User("content manager", out _).Get("Delete_Comment.aspx"), contributorEmail, viewerEmail).Html;
    }

    /// <summary>A new description and location, and the table row of Show_Advertisements.aspx that shows them.</summary>
    static string Row(out string description, out string location)
    {
        description = Site.NewName("ad");
        location = Site.NewName("at");
        // Rows are matched as exact adjacent cells, so the description cell must come before the
        // location cell.
        return "<td>" + description + "</td><td>" + location + "</td>";
    }

    /// <summary>A new viewer creates the advertisement; returns Show_Advertisements.aspx with the advertisements shown.</summary>
    static Browser Advertise(string description, string location)
    {
        var viewer = Site.User("viewer", out _);
        viewer.Get("Create_Ads.aspx").Click("button8", ("description", description), ("location", location));
        return viewer.Get("Show_Advertisements.aspx").Click("Show");
    }
}
