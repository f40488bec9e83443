<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WebApplication1/Edit_Ad.aspx.cs" Inherits="WebApplication1.Edit_Ad" %>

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
            <h4>Description:</h4>
            <asp:TextBox ID="description" runat="server"></asp:TextBox>
        </div>
        <div>
            <h4>Location:</h4>
            <asp:TextBox ID="location" runat="server"></asp:TextBox>
        </div>
        <div>
            <asp:Button ID="Edit" runat="server" Text="Edit" OnClick="Edit_Click" />
        </div>
        <div>
            <asp:Label ID="Execution" runat="server"></asp:Label>
        </div>
    </form>
</body>
</html>
