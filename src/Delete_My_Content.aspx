<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Delete_My_Content.aspx.cs" Inherits="Delete_My_Content" %>

<!DOCTYPE html>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            <h4>My content:</h4>
            <asp:DropDownList ID="drop" runat="server"></asp:DropDownList>
        </div>
        <div>
            <asp:Button ID="Delete" runat="server" Text="Delete" OnClick="Delete_Click" />
        </div>
        <div>
            <asp:Label ID="Execution" runat="server"></asp:Label>
        </div>
    </form>
</body>
</html>
