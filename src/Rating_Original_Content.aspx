<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WebApplication1/Rating_Original_Content.aspx.cs" Inherits="WebApplication1.Rating_Original_Content" %>

<!DOCTYPE html>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            <h4>Original content ID:</h4>
            <asp:TextBox ID="original_content_id" runat="server"></asp:TextBox>
        </div>
        <div>
            <h4>Rating:</h4>
            <asp:TextBox ID="rating_value" runat="server"></asp:TextBox>
        </div>
        <div>
            <asp:Button ID="button7" runat="server" Text="Rate" OnClick="button7_Click1" />
        </div>
    </form>
</body>
</html>
