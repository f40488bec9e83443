<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ReviewContent.aspx.cs" Inherits="Staff.ReviewContt" %>

<!DOCTYPE html>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">

        <div>
            <h4>Contributed Contents</h4>
            <br />

            <asp:Table ID="ContentsTable" runat="server">
            </asp:Table>
        </div>

        <div>
            <h3>Review Content</h3>
            <br />
            <h4><strong>Choose Uploaded content:</strong></h4>
            <asp:DropDownList ID="UploadedAt" runat="server">
            </asp:DropDownList>


            <br />
            <h4><strong>Choose status:</strong></h4>
            <asp:DropDownList ID="AorR" runat="server">
            </asp:DropDownList>


        </div>

        <div>
            <asp:Button ID="button1" runat="server" Text="Submit" Height="25px" Width="200px" OnClick="Submit" />
        </div>


        <div>
            <asp:Button ID="button" runat="server" Text="Back" Height="25px" Width="200px" OnClick="Redirect" />
        </div>
    </form>
</body>
</html>
