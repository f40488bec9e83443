<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Staff/ReviewContent1.aspx.cs" Inherits="Staff.Testtttt" %>

<!DOCTYPE html>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            <h4>Contributors</h4>
            <asp:Table ID="ContributersTable" runat="server"></asp:Table>
        </div>
        <div>
            <h4>Contributor email:</h4>
            <asp:DropDownList ID="DDL" runat="server"></asp:DropDownList>
        </div>
        <div>
            <asp:Button ID="button1" runat="server" Text="Choose" OnClick="Choose1" />
        </div>
        <div>
            <asp:Button ID="button" runat="server" Text="Back" OnClick="Redirect" />
        </div>
    </form>
</body>
</html>
