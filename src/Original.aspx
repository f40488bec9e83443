<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="catg_search.aspx.cs" Inherits="original" %>

<!DOCTYPE html>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            <h4>Content type:</h4>
            <asp:TextBox ID="Type_of_Content" runat="server"></asp:TextBox>
        </div>
        <div>
            <h4>Category:</h4>
            <asp:TextBox ID="Category_name" runat="server"></asp:TextBox>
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
