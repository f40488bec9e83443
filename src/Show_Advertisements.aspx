<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Show_Advertisements.aspx.cs" Inherits="Show_Advertisements" %>

<!DOCTYPE html>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            <asp:Button ID="Show" runat="server" Text="Show advertisements" OnClick="Show_Click" />
        </div>
        <div>
            <asp:Label ID="Execution" runat="server"></asp:Label>
        </div>
        <div>
            <asp:Table ID="table1" runat="server"></asp:Table>
        </div>
        <div>
            <h4>Advertisement:</h4>
            <asp:DropDownList ID="DropEvents" runat="server"></asp:DropDownList>
            <asp:Button ID="media" runat="server" Text="Photos and videos" OnClick="media_Click" />
        </div>
        <div>
            <asp:Label ID="EventsExecution" runat="server"></asp:Label>
        </div>
        <div>
            <h4>Photos:</h4>
            <asp:DropDownList ID="images" runat="server"></asp:DropDownList>
            <asp:Button ID="SImage" runat="server" Text="Show photo" OnClick="SImage_Click" />
        </div>
        <div>
            <h4>Videos:</h4>
            <asp:DropDownList ID="videos" runat="server"></asp:DropDownList>
            <asp:Button ID="SVideo" runat="server" Text="Show video" OnClick="SVideo_Click" />
        </div>
        <div>
            <asp:Image ID="image1" runat="server" />
        </div>
        <div>
            <video id="videoo" runat="server" controls="controls" visible="false"></video>
        </div>
    </form>
</body>
</html>
