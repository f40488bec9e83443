<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="OrginalCont_search.aspx.cs" Inherits="OrginalCont_search" %>

<!DOCTYPE html>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            <h4>Contributor full name (empty for all):</h4>
            <asp:TextBox ID="contributor_reg" runat="server"></asp:TextBox>
        </div>
        <div>
            <asp:Button ID="button2" runat="server" Text="Show original content" OnClick="ButtonClicked" />
        </div>
        <div>
            <asp:GridView ID="GridView1" runat="server"></asp:GridView>
        </div>
    </form>
</body>
</html>
