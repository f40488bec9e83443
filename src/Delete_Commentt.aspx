<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WebApplication1/Delete_Comment.aspx.cs" Inherits="WebApplication1.Delete_Commentt" %>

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
            <h4>Written time (yyyy-mm-dd hh:mm:ss):</h4>
            <asp:TextBox ID="written_time" runat="server"></asp:TextBox>
        </div>
        <div>
            <asp:Button ID="Delete2" runat="server" Text="Delete" OnClick="Delete2_Click" />
        </div>
        <div>
            <asp:Label ID="Execution" runat="server"></asp:Label>
        </div>
    </form>
</body>
</html>
