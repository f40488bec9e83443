<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Edit_Info.aspx.cs" Inherits="Edit_info" %>

<!DOCTYPE html>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            <h4>Email:</h4>
            <asp:TextBox ID="email_reg" runat="server"></asp:TextBox>
            <asp:Button ID="button2" runat="server" Text="Update" OnClick="ButtonClicked" />
            <asp:Button ID="button7" runat="server" Text="Show" OnClick="Button6Clicked" />
        </div>
        <div>
            <h4>Password:</h4>
            <asp:TextBox ID="password_reg" runat="server"></asp:TextBox>
            <asp:Button ID="button1" runat="server" Text="Update" OnClick="Button1Clicked" />
            <asp:Button ID="button8" runat="server" Text="Show" OnClick="Button7Clicked" />
        </div>
        <div>
            <h4>First name:</h4>
            <asp:TextBox ID="FirstName_reg" runat="server"></asp:TextBox>
            <asp:Button ID="button3" runat="server" Text="Update" OnClick="Button2Clicked" />
            <asp:Button ID="button9" runat="server" Text="Show" OnClick="Button8Clicked" />
        </div>
        <div>
            <h4>Middle name:</h4>
            <asp:TextBox ID="MiddleName_reg" runat="server"></asp:TextBox>
            <asp:Button ID="button4" runat="server" Text="Update" OnClick="Button3Clicked" />
            <asp:Button ID="button10" runat="server" Text="Show" OnClick="Button9Clicked" />
        </div>
        <div>
            <h4>Last name:</h4>
            <asp:TextBox ID="LastName_reg" runat="server"></asp:TextBox>
            <asp:Button ID="button5" runat="server" Text="Update" OnClick="Button4Clicked" />
            <asp:Button ID="button11" runat="server" Text="Show" OnClick="Button10Clicked" />
        </div>
        <div>
            <h4>Birth date (yyyy-mm-dd):</h4>
            <asp:TextBox ID="BirthDate_reg" runat="server"></asp:TextBox>
            <asp:Button ID="button6" runat="server" Text="Update" OnClick="Button5Clicked" />
            <asp:Button ID="button12" runat="server" Text="Show" OnClick="Button11Clicked" />
        </div>
    </form>
</body>
</html>
