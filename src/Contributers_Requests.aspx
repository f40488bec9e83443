<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Contributers_Requests.aspx.cs" Inherits="Staff.Contributers_requests" %>

<!DOCTYPE html>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">

        <div>
            <h4>contributors and their accepted requests</h4>
            <br />

            <asp:Table ID="ContributersTable" runat="server">
            </asp:Table>
        </div>

        <div>
            <h4>Requests and their viewer</h4>
            <br />

            <asp:Table ID="RequestTable" runat="server">
            </asp:Table>
        </div>

        <div>
            <h3>Assign Request</h3>
            <br />
            <h4><strong>Choose contributor email:</strong></h4>
            <asp:DropDownList ID="Contributers" runat="server">
            </asp:DropDownList>

            <h4><strong>Choose Viewer email:</strong></h4>
            <asp:DropDownList ID="Viewer_Email" runat="server" OnSelectedIndexChanged="Show_info" AutoPostBack="True">
                <asp:ListItem Text="choose a viewer" Value="" />
            </asp:DropDownList>

            <h4><strong>Choose request information:</strong></h4>
            <asp:DropDownList ID="Info" runat="server">
            </asp:DropDownList>


            <br />
            <asp:Button ID="button1" runat="server" OnClick="Select_Request" Text="Select Request" />

        </div>
        <div>
            <asp:Button ID="button4" runat="server" Text="Assign" Height="25px" Width="200px" OnClick="Submit" />
        </div>


        <div>
            <asp:Button ID="button3" runat="server" Text="Back" Height="25px" Width="200px" OnClick="Redirect" />
        </div>

        <div>
            <asp:Button ID="button" runat="server" Text="Back" Height="25px" Width="200px" OnClick="Redirect" />
        </div>
    </form>
</body>
</html>
