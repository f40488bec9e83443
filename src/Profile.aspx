<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Profile.aspx.cs" Inherits="Staff.Profile" %>

<!DOCTYPE html>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <div>
        </div>

        <div>

            <asp:Table ID="table" runat="server">

                <asp:TableRow runat="server">
                    <asp:TableCell runat="server"></asp:TableCell>
                </asp:TableRow>
            </asp:Table>
        </div>


        <div>

            <asp:Button ID="Notification_Button" runat="server" Text="Notification" Height="29px" Width="152px" OnClick="ShowNotifications" />

            <asp:Table ID="Notifications_table" runat="server">

                <asp:TableRow runat="server"></asp:TableRow>
            </asp:Table>

            <br />

            <div>

                <label id="label" runat="server"></label>
            </div>
        </div>

        <div>

            <asp:Button ID="Button1" runat="server" Text="Most Ordered Content" Height="29px" Width="152px" OnClick="MostOrderedContent" />
            <asp:Table ID="table1" runat="server"></asp:Table>
            <br />
            <div>

                <label id="label1" runat="server"></label>
            </div>
        </div>


        <div>

            <asp:Button ID="button2" runat="server" Text="Working Place & Category Type Relation" Height="29px" Width="270px" OnClick="WorkingPlaceCategoryRelation" />
            <asp:Table ID="table2" runat="server"></asp:Table>
            <br />
            <div>

                <label id="label2" runat="server"></label>
            </div>
        </div>


        <div>
            <asp:Button ID="button3" runat="server" Text="Create Type" Height="25px" Width="200px" OnClick="redirect1" />
        </div>

        <div>
            <asp:Button ID="button4" runat="server" Text="Review Contents" Height="25px" Width="200px" OnClick="redirect2" />
        </div>

        <div>
            <asp:Button ID="button5" runat="server" Text="Create Category" Height="25px" Width="200px" OnClick="redirect3" />
        </div>

        <div>
            <asp:Button ID="button6" runat="server" Text="Assign Contributor Request" Height="25px" Width="200px" OnClick="redirect4" />
        </div>

        <div>
            <asp:Button ID="button7" runat="server" Text="Delete Comment" Height="25px" Width="200px" OnClick="redirect5" />
        </div>
    </form>
</body>
</html>
