<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WebApplication1/Upload_Original_Content.aspx.cs" Inherits="WebApplication1.Upload_Original_Content" %>

<!DOCTYPE html>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            <h4>Content type:</h4>
            <asp:DropDownList ID="ContentType" runat="server"></asp:DropDownList>
        </div>
        <div>
            <h4>Category:</h4>
            <asp:DropDownList ID="category_id" runat="server"></asp:DropDownList>
        </div>
        <div>
            <h4>Subcategory:</h4>
            <asp:DropDownList ID="subcategory_name" runat="server"></asp:DropDownList>
        </div>
        <div>
            <h4>Link (at most 50 characters):</h4>
            <asp:TextBox ID="link" runat="server"></asp:TextBox>
        </div>
        <div>
            <asp:Button ID="button" runat="server" Text="Upload" OnClick="buttonClicked" />
        </div>
        <div>
            <asp:Label ID="Execution" runat="server"></asp:Label>
        </div>
    </form>
</body>
</html>
