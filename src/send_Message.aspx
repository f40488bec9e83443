<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="send_Message.aspx.cs" Inherits="send_Message" %>

<!DOCTYPE html>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            <h4>Viewer:</h4>
            <asp:DropDownList ID="viewer_id" runat="server"></asp:DropDownList>
        </div>
        <div>
            <h4>Message (at most 50 characters):</h4>
            <asp:TextBox ID="message" runat="server"></asp:TextBox>
        </div>
        <div>
            <asp:Button ID="button" runat="server" Text="Send" OnClick="buttonClicked" />
        </div>
        <div>
            <asp:Label ID="Execution" runat="server"></asp:Label>
        </div>
        <div>
            <asp:Button ID="Show" runat="server" Text="Show messages" OnClick="Show_Click" />
        </div>
        <div>
            <asp:Table ID="table1" runat="server"></asp:Table>
        </div>
    </form>
</body>
</html>
