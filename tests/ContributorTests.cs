/*
 * Exercises the contributor pages end to end through Browser and Site. Each test registers fresh
 * users with Site.User, sets up content, requests, events or advertisements through other roles'
 * pages or direct SQL with Site.Scalar, then asserts on the HTML the contributor's pages return.
 * Every name comes from Site.NewName, so tests can share one database without matching each
 * other's rows. Media and ShowsMedia give the notification and advertisement tests one pattern:
 * two items each get one photo and one video link inserted by SQL, and after both are chosen in
 * turn, the page must list only the last item's links.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests;

/// <summary>The contributor's jobs: upload, new requests, delete, messages, notifications, advertisements.</summary>
public class ContributorTests
{
    [Fact]
    public void UploadedContentIsListedAsOwn()
    {
        var b = Site.User("contributor", out _);
        string link = Site.NewName("http://x/");
        var kinds = Site.Kinds();
        string html = Site.Upload(b, kinds, link);
        Assert.Contains(">Success<", html);
        // The type name is plain text followed by hex from NewName, so it needs no regex escaping;
        // exactly one match means the new content is listed once in the response.
        Assert.Single(Regex.Matches(html, ">" + kinds.type + "<"));
        // Delete_My_Content.aspx lists the contributor's own content, each link shown after a
        // "Link: " prefix.
        Assert.Contains("Link: " + link, b.Get("Delete_My_Content.aspx").Html);
    }

    [Fact]
    public void NewRequestsAreAcceptedWithNewContentOrRejected()
    {
        var b = Site.User("contributor", out string email);
        // Both requests are addressed to this contributor by email, and each comes from its own
        // new viewer, whose browser and email are discarded.
        string wanted = Site.NewRequest(email, out _, out _), unwanted = Site.NewRequest(email, out _, out _), link = Site.NewName("http://n/");

        b.Get("Receive_New_Requests.aspx");
        // Option returns the option value, not the text, and throws if no option's text contains
        // the request's information.
        string id = b.Option("drop", wanted), other = b.Option("drop", unwanted);
        string accepted = b.Click("Accept", ("drop", id)).Html;
        // Accept and Reject report in the Execution2 span, while the upload further down reports
        // in Execution, so each assert names its span.
        Assert.Contains("<span id=\"Execution2\">Success<", accepted);
        // The accepted request must show once, followed by its "- from Viewer" suffix.
        Assert.Single(Regex.Matches(accepted, wanted + "- from Viewer"));
        Assert.Contains("<span id=\"Execution2\">Success<", b.Click("Reject", ("drop", other)).Html);
        // Reloading the page before the upload gives fresh view state, and the wanted request's
        // option value is read again from the new list.
        b.Get("Receive_New_Requests.aspx");
        Assert.Contains("<span id=\"Execution\">Success<", b.Click("Upload", ("drop", b.Option("drop", wanted)), ("link", link)).Html);
        Assert.Contains(link, b.Get("Delete_My_Content.aspx").Html);
        string html = b.Get("Receive_New_Requests.aspx").Html;
        // After one request is rejected and the other fulfilled by the upload, neither is offered
        // any more.
        Assert.DoesNotContain(unwanted, html);
        Assert.DoesNotContain(wanted, html);
    }

    [Fact]
    public void ContentWaitingForReviewIsDeleted()
    {
        var b = Site.User("contributor", out _);
        string link = Site.NewName("http://x/");
        Site.Upload(b, Site.Kinds(), link);
        b.Get("Delete_My_Content.aspx");
        // Content that no reviewer has touched yet can be deleted; the link must be gone both from
        // the response and from a fresh load.
        string html = b.Click("Delete", ("drop", b.Option("drop", link))).Html;
        Assert.Contains(">Success<", html);
        Assert.DoesNotContain(link, html);
        Assert.DoesNotContain(link, b.Get("Delete_My_Content.aspx").Html);
    }

    [Fact]
    public void MessageToAViewerIsSentAndShown()
    {
        Site.Register("viewer", out string viewer);
        // Get after User puts the browser on the message page, so the next Click posts that page's
        // form.
        var b = Site.User("contributor", out _).Get("send_Message.aspx");
        string text = Site.NewName("hello ");
        // The viewer is picked by the option whose text contains the viewer's email; viewer_id
        // receives that option's value.
        string html = b.Click("button", ("viewer_id", b.Option("viewer_id", viewer)), ("message", text)).Html;
        Assert.Contains(">Success<", html);
        Assert.Single(Regex.Matches(html, "Email: " + viewer));
        // Show lists the sent messages, with "Sent" in the cell right before the text that was
        // typed.
        Assert.Contains("<td>Sent</td><td>" + text, b.Click("Show").Html);
    }

    [Fact]
    public void NotificationsShowRequestsEventsAndTheEventsMedia()
    {
        var b = Site.User("contributor", out string email);
        // The "Q&A " prefix puts an ampersand in the information, so the assertions compare
        // against the HTML-encoded text.
        string info = Site.NewRequest(email, out _, out _, "Q&A ");
        var viewer = Site.User("viewer", out _);
        var events = new[] { Media(), Media() };
        foreach (var (description, photo, video) in events)
        {
            Site.CreateEvent(viewer, description);
            // The event's id is found by its description, which NewName keeps unique. One photo
            // link and one video link are then inserted for that id.
            object eventId = Site.Scalar("select ID from Event where description = @d", ("@d", description));
            Site.Scalar("insert into Event_Photos_Link (event_id, link) values (@e, @l)", ("@e", eventId), ("@l", photo));
            Site.Scalar("insert into Event_Videos_Link (event_id, link) values (@e, @l)", ("@e", eventId), ("@l", video));
        }

        // Button1 lists requests and events: an event description cell ends with three blanks and
        // "|", and a request cell ends with three blanks only.
        string html = b.Get("Show_Notification.aspx").Click("Button1").Html, cell = WebUtility.HtmlEncode(events[0].description) + "   |</td>";
        Assert.Contains(WebUtility.HtmlEncode(info) + "   </td>", html);
        Assert.Contains(cell, html);
        Assert.Contains(cell, b.Click("Button2").Html);
        // ShowsMedia continues on the page Button2 returned, which lists the events in DropEvents.
        ShowsMedia(b, events);
    }

    [Fact]
    public void AdvertisementsShowWithTheirMedia()
    {
        var viewer = Site.User("viewer", out _);
        var ads = new[] { Media(), Media() };
        foreach (var (description, photo, video) in ads)
        {
            // Each ad gets the location Mall, and its unique description lets the next query find
            // its id.
            viewer.Get("Create_Ads.aspx").Click("button8", ("description", description), ("location", "Mall"));
            object adId = Site.Scalar("select ID from Advertisement where description = @d", ("@d", description));
            Site.Scalar("insert into Ads_Photo_Link (advertisement_id, link) values (@a, @l)", ("@a", adId), ("@l", photo));
            Site.Scalar("insert into Ads_Video_Link (advertisement_id, link) values (@a, @l)", ("@a", adId), ("@l", video));
        }

        var b = Site.User("contributor", out _).Get("Show_Advertisements.aspx");
        // The Show table puts the encoded description and its location in adjacent cells.
        Assert.Contains("<td>" + WebUtility.HtmlEncode(ads[0].description) + "</td><td>Mall</td>", b.Click("Show").Html);
        ShowsMedia(b, ads);
    }

    [Fact]
    public void LinksOverFiftyCharactersAreRefused()
    {
        var b = Site.User("contributor", out string email);
        // The link is 9 + 42 = 51 characters, one more than the limit the message names.
        string link = "http://x/" + new string('a', 42);
        Assert.Contains("link should not have more than 50 characters", Site.Upload(b, Site.Kinds(), link));

        // The same link is also refused on the upload for an accepted request; the request's id
        // from before the Accept is reused.
        string info = Site.NewRequest(email, out _, out _);
        string id = b.Get("Receive_New_Requests.aspx").Option("drop", info);
        b.Click("Accept", ("drop", id));
        Assert.Contains("link should not have more than 50 characters", b.Click("Upload", ("drop", id), ("link", link)).Html);
    }

    [Fact]
    public void MessagesOverFiftyCharactersAreRefused()
    {
        Site.Register("viewer", out string viewer);
        var b = Site.User("contributor", out _).Get("send_Message.aspx");
        // The message is 51 characters, one over the limit.
        Assert.Contains("The message should be maximum 50 characters and the viewer should be correct",
            b.Click("button", ("viewer_id", b.Option("viewer_id", viewer)), ("message", new string('m', 51))).Html);
    }

    [Fact]
    public void ContentWhoseReviewBeganIsNotDeleted()
    {
        var b = Site.User("contributor", out string email);
        string link = Site.NewName("http://x/");
        Site.Upload(b, Site.Kinds(), link);
        // Once a reviewer has accepted the content, the delete is expected to fail with the
        // filtering message.
        Site.Review(email);
        b.Get("Delete_My_Content.aspx");
        Assert.Contains("This content started in the filtering process", b.Click("Delete", ("drop", b.Option("drop", link))).Html);
    }

    [Fact]
    public void AnAcceptedRequestIsNotAcceptedAgain()
    {
        var b = Site.User("contributor", out string email);
        string info = Site.NewRequest(email, out _, out _);
        b.Get("Receive_New_Requests.aspx").Click("Accept", ("drop", b.Option("drop", info)));
        b.Get("Receive_New_Requests.aspx");
        // The request is still listed after one Accept, but a second Accept of it must answer
        // "Could not Accept".
        Assert.Contains("Could not Accept", b.Click("Accept", ("drop", b.Option("drop", info))).Html);
    }

    /// <summary>A new description (with a character that HTML escapes) with a photo link and a video link.</summary>
    static (string description, string photo, string video) Media()
    {
        // Each call gives new values, so two items never share a description or a link; the "A&B "
        // prefix is why callers HTML-encode descriptions.
        return (Site.NewName("A&B "), Site.NewName("http://m/p"), Site.NewName("http://m/v"));
    }

    /// <summary>Presses "Photos and videos" for each item in turn; only the last one's links are listed, and they show.</summary>
    static void ShowsMedia(Browser b, (string description, string photo, string video)[] items)
    {
        // Each click posts the page the previous click returned, so the last item chosen decides
        // what the images and videos lists hold.
        foreach (var item in items)
            b.Click("media", ("DropEvents", b.Option("DropEvents", item.description)));
        var (_, photo, video) = items[^1];
        Assert.Equal(photo, b.Option("images", photo));
        Assert.Equal(video, b.Option("videos", video));
        // Option throws when no option matches, so these asserts prove the first item's links are
        // no longer listed.
        Assert.Throws<InvalidOperationException>(() => b.Option("images", items[0].photo));
        Assert.Throws<InvalidOperationException>(() => b.Option("videos", items[0].video));
        // SImage and SVideo must render the chosen link as a src attribute.
        Assert.Contains("src=\"" + photo + "\"", b.Click("SImage", ("images", photo)).Html);
        Assert.Contains("src=\"" + video + "\"", b.Click("SVideo", ("videos", video)).Html);
    }
}
