<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WebApplication1/viewer_create_event.aspx.cs" Inherits="WebApplication1.viewer_create_event" %>

<!DOCTYPE html>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            <h4>City:</h4>
            <asp:TextBox ID="City" runat="server"></asp:TextBox>
        </div>
        <div>
            <h4>Event date and time (yyyy-mm-dd hh:mm:ss):</h4>
            <asp:TextBox ID="event_date_time" runat="server"></asp:TextBox>
        </div>
        <div>
            <h4>Description:</h4>
            <asp:TextBox ID="description" runat="server"></asp:TextBox>
        </div>
        <div>
            <h4>Entertainer:</h4>
            <asp:TextBox ID="entartainer" runat="server"></asp:TextBox>
        </div>
        <div>
            <h4>Location:</h4>
            <asp:TextBox ID="location" runat="server"></asp:TextBox>
        </div>
        <div>
            <asp:Button ID="button2" runat="server" Text="Create event" OnClick="button2_Click" />
        </div>
    </form>
</body>
</html>
