<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="home.aspx.cs" Inherits="home" %>

<!DOCTYPE html>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            <asp:Button ID="Switch" runat="server" Text="Switch to my page" OnClick="SwitchComponent" />
        </div>
        <div>
            <asp:Button ID="Edit_Information" runat="server" Text="Edit information" OnClick="button5Clicked" />
        </div>
        <div>
            <asp:Button ID="Button1" runat="server" Text="Search original content by type and category" OnClick="button2Clicked" />
        </div>
        <div>
            <asp:Button ID="Button3" runat="server" Text="Contributors in order" OnClick="button4Clicked" />
        </div>
        <div>
            <asp:Button ID="Button2" runat="server" Text="Search contributors by name" OnClick="button3Clicked" />
        </div>
        <div>
            <asp:Button ID="Button4" runat="server" Text="Original content of a contributor" OnClick="button7Clicked" />
        </div>
        <div>
            <asp:Button ID="Deactivate_the_account" runat="server" Text="Deactivate the account" OnClick="button6Clicked" />
        </div>
        <div>
            <asp:Button ID="Button5" runat="server" Text="Log off" OnClick="Log_off" />
        </div>
    </form>
</body>
</html>
