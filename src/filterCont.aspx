<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Staff/filterCont.aspx.cs" Inherits="Staff.FilterContt" %>

<!DOCTYPE html>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            <h4>Contents to filter</h4>
            <asp:Table ID="ContentsTable" runat="server"></asp:Table>
        </div>
        <div>
            <h4>Content uploaded at:</h4>
            <asp:DropDownList ID="UploadedAt" runat="server"></asp:DropDownList>
        </div>
        <div>
            <h4>Status:</h4>
            <asp:DropDownList ID="AorR" runat="server"></asp:DropDownList>
        </div>
        <div>
            <asp:Button ID="button1" runat="server" Text="Submit" OnClick="Submit" />
        </div>
        <div>
            <asp:Button ID="button" runat="server" Text="Back" OnClick="Redirect" />
        </div>
    </form>
</body>
</html>
