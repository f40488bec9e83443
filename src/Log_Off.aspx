<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WebApplication1/Log_off.aspx.cs" Inherits="WebApplication1.Log_off" %>

<!DOCTYPE html>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            <asp:Button ID="button1" runat="server" Text="Log off" OnClick="ButtonClicked" />
        </div>
        <div>
            <asp:Label ID="Label1" runat="server" Text="Log off, or go back home:"></asp:Label>
        </div>
        <div>
            <asp:Button ID="button2" runat="server" Text="Home" OnClick="Button1Clicked" />
        </div>
    </form>
</body>
</html>
