<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Staff/Delete_Comment.aspx.cs" Inherits="Staff.Delete_Comment" %>

<!DOCTYPE html>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            <asp:Table ID="CommentsTable" runat="server"></asp:Table>
        </div>
        <div>
            <h4>Contributor email:</h4>
            <asp:DropDownList ID="Contributer_Email" runat="server"></asp:DropDownList>
            <asp:Button ID="button1" runat="server" Text="Choose contributor" OnClick="Choose_Contributer" />
        </div>
        <div>
            <h4>Content uploaded at:</h4>
            <asp:DropDownList ID="Content_Date" runat="server"></asp:DropDownList>
            <asp:Button ID="button2" runat="server" Text="Choose content" OnClick="Choose_Content" />
        </div>
        <div>
            <h4>Viewer email:</h4>
            <asp:DropDownList ID="Comment_Viewer" runat="server"></asp:DropDownList>
            <asp:Button ID="button4" runat="server" Text="Choose viewer" OnClick="Choose_Viewer" />
        </div>
        <div>
            <h4>Comment:</h4>
            <asp:DropDownList ID="Comment_Date" runat="server"></asp:DropDownList>
            <asp:Button ID="button5" runat="server" Text="Choose comment" OnClick="Choose_Comment" />
        </div>
        <div>
            <asp:Button ID="button3" runat="server" Text="Delete" OnClick="Submit" />
        </div>
        <div>
            <asp:Button ID="button" runat="server" Text="Back" OnClick="Redirect" />
        </div>
    </form>
</body>
</html>
