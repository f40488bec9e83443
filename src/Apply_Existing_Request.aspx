<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WebApplication1/Apply_Existing_Request.aspx.cs" Inherits="WebApplication1.Apply_Existing_Request" %>

<!DOCTYPE html>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form2" runat="server">
        <div>
            <h4>Original content ID:</h4>
            <asp:TextBox ID="original_content_id" runat="server"></asp:TextBox>
        </div>
        <div>
            <asp:Button ID="button3" runat="server" Text="Apply" OnClick="button3_Click" />
        </div>
    </form>
</body>
</html>
