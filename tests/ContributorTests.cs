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
        Assert.Contains(">Success<", Site.Upload(b, Site.Kinds(), link));
        Assert.Contains("Link: " + link, b.Get("Delete_My_Content.aspx").Html);
    }

    [Fact]
    public void NewRequestsAreAcceptedWithNewContentOrRejected()
    {
        var b = Site.User("contributor", out string email);
        string wanted = Site.NewName("want"), unwanted = Site.NewName("not"), link = Site.NewName("http://n/");
        Ask(email, wanted, unwanted);

        b.Get("Receive_New_Requests.aspx");
        string id = b.Option("drop", wanted), other = b.Option("drop", unwanted);
        Assert.Contains("<span id=\"Execution2\">Success<", b.Click("Accept", ("drop", id)).Html);
        Assert.Contains("<span id=\"Execution\">Success<", b.Click("Upload", ("drop", id), ("link", link)).Html);
        Assert.Contains("<span id=\"Execution2\">Success<", b.Click("Reject", ("drop", other)).Html);
        Assert.Contains(link, b.Get("Delete_My_Content.aspx").Html);
        Assert.DoesNotContain(unwanted, b.Get("Receive_New_Requests.aspx").Html);
    }

    [Fact]
    public void ContentWaitingForReviewIsDeleted()
    {
        var b = Site.User("contributor", out _);
        string link = Site.NewName("http://x/");
        Site.Upload(b, Site.Kinds(), link);
        b.Get("Delete_My_Content.aspx");
        Assert.Contains(">Success<", b.Click("Delete", ("drop", b.Option("drop", link))).Html);
        Assert.DoesNotContain(link, b.Get("Delete_My_Content.aspx").Html);
    }

    [Fact]
    public void MessageToAViewerIsSentAndShown()
    {
        Site.Register("viewer", out string viewer);
        var b = Site.User("contributor", out _).Get("send_Message.aspx");
        string text = Site.NewName("hello ");
        Assert.Contains(">Success<", b.Click("button", ("viewer_id", b.Option("viewer_id", viewer)), ("message", text)).Html);
        Assert.Contains("<td>Sent</td><td>" + text, b.Click("Show").Html);
    }

    [Fact]
    public void NotificationsShowRequestsEventsAndTheEventsMedia()
    {
        var b = Site.User("contributor", out string email);
        string info = Site.NewName("info"), description = Site.NewName("party");
        Ask(email, info);
        var viewer = Site.User("viewer", out string viewerEmail);
        viewer.Get("viewer_create_event.aspx").Click("button2", ("City", "Cairo"), ("event_date_time", "2030-01-02 20:00:00"),
            ("description", description), ("entartainer", "Band"), ("viewer_id", Site.Id(viewerEmail) + ""), ("location", "Hall"));
        object eventId = Site.Scalar("select ID from Event where description = @d", ("@d", description));
        string photo = Site.NewName("http://m/p"), video = Site.NewName("http://m/v");
        Site.Scalar("insert into Event_Photos_Link (event_id, link) values (@e, @l)", ("@e", eventId), ("@l", photo));
        Site.Scalar("insert into Event_Videos_Link (event_id, link) values (@e, @l)", ("@e", eventId), ("@l", video));

        Assert.Contains(info, b.Get("Show_Notification.aspx").Click("Button1").Html);
        Assert.Contains(description, b.Click("Button2").Html);
        ShowsMedia(b, b.Option("DropEvents", description), photo, video);
    }

    [Fact]
    public void AdvertisementsShowWithTheirMedia()
    {
        var viewer = Site.User("viewer", out string viewerEmail);
        string description = Site.NewName("ad"), photo = Site.NewName("http://m/p"), video = Site.NewName("http://m/v");
        viewer.Get("Create_Ads.aspx").Click("button8", ("viewer_id", Site.Id(viewerEmail) + ""), ("description", description), ("location", "Mall"));
        object adId = Site.Scalar("select ID from Advertisement where description = @d", ("@d", description));
        Site.Scalar("insert into Ads_Photo_Link (advertisement_id, link) values (@a, @l)", ("@a", adId), ("@l", photo));
        Site.Scalar("insert into Ads_Video_Link (advertisement_id, link) values (@a, @l)", ("@a", adId), ("@l", video));

        var b = Site.User("contributor", out _).Get("Show_Advertisements.aspx");
        Assert.Contains("<td>" + description + "</td><td>Mall</td>", b.Click("Show").Html);
        ShowsMedia(b, b.Option("DropEvents", description), photo, video);
    }

    [Fact]
    public void LinksOverFiftyCharactersAreRefused()
    {
        var b = Site.User("contributor", out string email);
        string link = "http://x/" + new string('a', 42), info = Site.NewName("info");
        Assert.Contains("link should not have more than 50 characters", Site.Upload(b, Site.Kinds(), link));

        Ask(email, info);
        string id = b.Get("Receive_New_Requests.aspx").Option("drop", info);
        b.Click("Accept", ("drop", id));
        Assert.Contains("link should not have more than 50 characters", b.Click("Upload", ("drop", id), ("link", link)).Html);
    }

    [Fact]
    public void MessagesOverFiftyCharactersOrToNonViewersAreRefused()
    {
        Site.Register("viewer", out string viewer);
        var b = Site.User("contributor", out _).Get("send_Message.aspx");
        string id = b.Option("viewer_id", viewer);
        const string refused = "The message should be maximum 50 characters and the viewer should be correct";
        Assert.Contains(refused, b.Click("button", ("viewer_id", id), ("message", new string('m', 51))).Html);
        // the list offers viewers only (event validation refuses any other value): this one stops being a viewer while the page is open
        Site.Scalar("delete from Viewer where ID = @id", ("@id", id));
        Assert.Contains(refused, b.Click("button", ("viewer_id", id), ("message", "hi")).Html);
    }

    [Fact]
    public void ContentWhoseReviewBeganIsNotDeleted()
    {
        var b = Site.User("contributor", out string email);
        string link = Site.NewName("http://x/");
        Site.Upload(b, Site.Kinds(), link);
        Site.Review(email);
        b.Get("Delete_My_Content.aspx");
        Assert.Contains("This content started in the filtering process", b.Click("Delete", ("drop", b.Option("drop", link))).Html);
    }

    [Fact]
    public void ARequestAnotherContributorHoldsIsNotAccepted()
    {
        var b = Site.User("contributor", out string email);
        string info = Site.NewName("info");
        Ask(email, info);
        string id = b.Get("Receive_New_Requests.aspx").Option("drop", info);
        // the list offers the contributor's own requests only: another contributor takes this one while the page is open
        Site.Register("contributor", out string holder);
        Site.Scalar("update New_Request set contributer_id = @c where ID = @id", ("@c", Site.Id(holder)), ("@id", id));
        Assert.Contains("Could not Accept", b.Click("Accept", ("drop", id)).Html);
    }

    [Fact]
    public void ViewerWithoutMiddleNameIsListedWithAnEmptyName()
    {
        Site.Register("viewer", out string viewer, ("MiddleName_reg", ""));
        Assert.Contains("Name:  - Email: " + viewer, Site.User("contributor", out _).Get("send_Message.aspx").Html);
    }

    /// <summary>A new viewer asks the contributor for new content, once for each information given.</summary>
    static void Ask(string contributorEmail, params string[] infos)
    {
        var viewer = Site.User("viewer", out string email);
        foreach (var info in infos)
            viewer.Get("Apply_New_Request.aspx").Click("button4", ("information", info),
                ("contributor_id", Site.Id(contributorEmail) + ""), ("viewer_id", Site.Id(email) + ""));
    }

    static void ShowsMedia(Browser b, string item, string photo, string video)
    {
        b.Click("media", ("DropEvents", item));
        Assert.Contains(photo, b.Option("images", photo));
        Assert.Contains(video, b.Option("videos", video));
        Assert.Contains("src=\"" + photo + "\"", b.Click("SImage", ("images", photo)).Html);
        Assert.Contains("src=\"" + video + "\"", b.Click("SVideo", ("videos", video)).Html);
    }
}
