<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Receive_New_Requests.aspx.cs" Inherits="Receive_New_Requests" %>

<!DOCTYPE html>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            <h4>New requests</h4>
            <asp:Table ID="table1" runat="server"></asp:Table>
        </div>
        <div>
            <asp:Label ID="Execution" runat="server"></asp:Label>
        </div>
        <div>
            <h4>Request:</h4>
            <asp:DropDownList ID="drop" runat="server"></asp:DropDownList>
            <asp:Button ID="Accept" runat="server" Text="Accept" OnClick="Accept_Click" />
            <asp:Button ID="Reject" runat="server" Text="Reject" OnClick="Reject_Click" />
        </div>
        <div>
            <asp:Label ID="Execution2" runat="server"></asp:Label>
        </div>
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
            <asp:Button ID="Upload" runat="server" Text="Upload new content" OnClick="Upload_Click" />
        </div>
    </form>
</body>
</html>
