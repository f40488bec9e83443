<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WebApplication1/Welcome_Page.aspx.cs" Inherits="WebApplication1.Welcome_page" %>

<!DOCTYPE html>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            <h4>Welcome</h4>
            <asp:Button ID="button" runat="server" Text="Login" OnClick="buttonClicked" />
            <asp:Button ID="button1" runat="server" Text="Register" OnClick="button1Clicked" />
        </div>
    </form>
</body>
</html>
