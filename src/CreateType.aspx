<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CreateType.aspx.cs" Inherits="Staff.CreateType" %>

<!DOCTYPE html>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">

        <div>
            <h3>
                <strong>Create new content's type</strong></h3>
            <br />
        </div>


        <div>

            <asp:Table ID="typeTable" runat="server">

            </asp:Table>
        </div>


        <div>
            <h4><strong>Type:</strong></h4>
            <br />
            <asp:TextBox ID="type" runat="server" Width="200px"></asp:TextBox>

        </div>

        <div>
            <asp:Button ID="button3" runat="server" Text="Create" OnClick="Create_Type" Height="25px" Width="200px" />
        </div>

        <div>
            <asp:Button ID="button" runat="server" Text="Back" Height="25px" Width="200px" OnClick="Redirect" />
        </div>
    </form>
</body>
</html>
