<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Cont_name.aspx.cs" Inherits="Cont_name" %>

<!DOCTYPE html>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            <h4>Contributor full name:</h4>
            <asp:TextBox ID="FullName" runat="server"></asp:TextBox>
        </div>
        <div>
            <asp:Button ID="button3" runat="server" Text="Search" OnClick="button3_Click" />
        </div>
        <div>
            <asp:GridView ID="GridView1" runat="server"></asp:GridView>
        </div>
    </form>
</body>
</html>
