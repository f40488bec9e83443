<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WebApplication1/Create_Ads.aspx.cs" Inherits="WebApplication1.Create_Ads" %>

<!DOCTYPE html>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            <h4>Description:</h4>
            <asp:TextBox ID="description" runat="server"></asp:TextBox>
        </div>
        <div>
            <h4>Location:</h4>
            <asp:TextBox ID="location" runat="server"></asp:TextBox>
        </div>
        <div>
            <asp:Button ID="button8" runat="server" Text="Create" OnClick="button8_Click" />
        </div>
    </form>
</body>
</html>
