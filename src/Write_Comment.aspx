<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WebApplication1/Write_Comment.aspx.cs" Inherits="WebApplication1.Write_Comment" %>

<!DOCTYPE html>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form2" runat="server">
        <div>
            <h4>Comment:</h4>
            <asp:TextBox ID="comment_text" runat="server"></asp:TextBox>
        </div>
        <div>
            <h4>Original content ID:</h4>
            <asp:TextBox ID="original_content_id" runat="server"></asp:TextBox>
        </div>
        <div>
            <h4>Written time (yyyy-mm-dd hh:mm:ss):</h4>
            <asp:TextBox ID="written_time" runat="server"></asp:TextBox>
        </div>
        <div>
            <asp:Button ID="button6" runat="server" Text="Write" OnClick="button6_Click" />
        </div>
    </form>
</body>
</html>
