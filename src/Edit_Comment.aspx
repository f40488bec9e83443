<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WebApplication1/Edit_Comment.aspx.cs" Inherits="WebApplication1.Edit_Comment" %>

<!DOCTYPE html>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            <h4>New comment:</h4>
            <asp:TextBox ID="comment_text" runat="server"></asp:TextBox>
        </div>
        <div>
            <h4>Original content ID:</h4>
            <asp:TextBox ID="original_content_id" runat="server"></asp:TextBox>
        </div>
        <div>
            <h4>Last written time (yyyy-mm-dd hh:mm:ss):</h4>
            <asp:TextBox ID="last_written_time" runat="server"></asp:TextBox>
        </div>
        <div>
            <h4>Updated written time (yyyy-mm-dd hh:mm:ss):</h4>
            <asp:TextBox ID="updated_written_time" runat="server"></asp:TextBox>
        </div>
        <div>
            <asp:Button ID="Edit2" runat="server" Text="Edit" OnClick="Edit2_Click" />
        </div>
        <div>
            <asp:Label ID="Execution" runat="server"></asp:Label>
        </div>
    </form>
</body>
</html>
