<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WebApplication1/Apply_New_Request.aspx.cs" Inherits="WebApplication1.Apply_New_Request" %>

<!DOCTYPE html>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            <h4>Information:</h4>
            <asp:TextBox ID="information" runat="server"></asp:TextBox>
        </div>
        <div>
            <h4>Contributor ID:</h4>
            <asp:TextBox ID="contributor_id" runat="server"></asp:TextBox>
        </div>
        <div>
            <asp:Button ID="button4" runat="server" Text="Apply" OnClick="button4_Click" />
        </div>
    </form>
</body>
</html>
