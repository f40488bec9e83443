<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Staff/Create_Cat_SubCat.aspx.cs" Inherits="Staff.CreateCat_SubCat" %>

<!DOCTYPE html>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            <h4>Categories and subcategories</h4>
            <asp:Table ID="typeTable" runat="server"></asp:Table>
        </div>
        <div>
            <h4>Category:</h4>
            <asp:TextBox ID="Cat" runat="server"></asp:TextBox>
        </div>
        <div>
            <h4>Subcategory:</h4>
            <asp:TextBox ID="SubCat" runat="server"></asp:TextBox>
        </div>
        <div>
            <asp:Button ID="button3" runat="server" Text="Create" OnClick="Create_Cat_SubCat" />
        </div>
        <div>
            <asp:Button ID="button" runat="server" Text="Back" OnClick="Redirect" />
        </div>
    </form>
</body>
</html>
