<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserLogin.aspx.cs" Inherits="Login_User" %>

<!DOCTYPE html>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            <h4>Email:</h4>
            <asp:TextBox ID="Email_Login" runat="server"></asp:TextBox>
        </div>
        <div>
            <h4>Password:</h4>
            <asp:TextBox ID="Password_Login" runat="server" TextMode="Password"></asp:TextBox>
        </div>
        <div>
            <asp:Button ID="button3" runat="server" Text="Login" OnClick="button1Clicked" />
        </div>
    </form>
</body>
</html>
