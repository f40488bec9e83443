<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Contributor_Page.aspx.cs" Inherits="Contributor_Page" %>

<!DOCTYPE html>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            <a href="Upload_Original_Content.aspx">Upload original content</a><br />
            <a href="Receive_New_Requests.aspx">New requests</a><br />
            <a href="Delete_My_Content.aspx">Delete my content</a><br />
            <a href="send_Message.aspx">Messages</a><br />
            <a href="Show_Notification.aspx">Notifications</a><br />
            <a href="Show_Advertisements.aspx">Advertisements</a><br />
        </div>
    </form>
</body>
</html>
