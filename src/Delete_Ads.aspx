<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WebApplication1/Delete_Ads.aspx.cs" Inherits="WebApplication1.Delete_Ads" %>

<!DOCTYPE html>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            <h4>Advertisement ID:</h4>
            <asp:TextBox ID="Ad_id" runat="server"></asp:TextBox>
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
