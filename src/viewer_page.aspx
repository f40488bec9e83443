<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WebApplication1/viewer_page.aspx.cs" Inherits="WebApplication1.viewer_page" %>

<!DOCTYPE html>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            <a href="viewer_create_event.aspx">Create an event</a><br />
            <a href="Apply_Existing_Request.aspx">Request existing content</a><br />
            <a href="Apply_New_Request.aspx">Request new content</a><br />
            <a href="Delete_New_Request.aspx">Delete a new request</a><br />
            <a href="Rating_Original_Content.aspx">Rate original content</a><br />
            <a href="Write_Comment.aspx">Write a comment</a><br />
            <a href="Edit_Comment.aspx">Edit a comment</a><br />
            <a href="Delete_Commentt.aspx">Delete a comment</a><br />
            <a href="Create_Ads.aspx">Create an advertisement</a><br />
            <a href="Edit_Ad.aspx">Edit an advertisement</a><br />
            <a href="Delete_Ads.aspx">Delete an advertisement</a><br />
        </div>
    </form>
</body>
</html>
