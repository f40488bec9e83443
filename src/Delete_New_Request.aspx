<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WebApplication1/Delete_New_Request.aspx.cs" Inherits="WebApplication1.Delete_New_Request" %>

<!DOCTYPE html>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form2" runat="server">
        <div>
            <h4>Request ID:</h4>
            <asp:TextBox ID="request_id" runat="server"></asp:TextBox>
        </div>
        <div>
            <asp:Button ID="button5" runat="server" Text="Delete" OnClick="button5_Click" />
        </div>
    </form>
</body>
</html>
