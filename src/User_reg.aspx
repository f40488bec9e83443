<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="User_reg.aspx.cs" Inherits="User_reg" %>

<!DOCTYPE html>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form2" runat="server">
        <div id="baba" runat="server">
            <h4>User type (viewer, contributor, reviewer or content manager):</h4>
            <asp:TextBox ID="UserType_reg" runat="server"></asp:TextBox>
            <h4>Email:</h4>
            <asp:TextBox ID="email_reg" runat="server"></asp:TextBox>
            <h4>Password:</h4>
            <asp:TextBox ID="password_reg" runat="server" TextMode="Password"></asp:TextBox>
            <h4>First name:</h4>
            <asp:TextBox ID="FirstName_reg" runat="server"></asp:TextBox>
            <h4>Middle name:</h4>
            <asp:TextBox ID="MiddleName_reg" runat="server"></asp:TextBox>
            <h4>Last name:</h4>
            <asp:TextBox ID="LastName_reg" runat="server"></asp:TextBox>
            <h4>Birth date (yyyy-mm-dd):</h4>
            <asp:TextBox ID="BirthDate_reg" runat="server"></asp:TextBox>
            <h4>Working place name (viewer):</h4>
            <asp:TextBox ID="WorkingPlaceName_reg" runat="server"></asp:TextBox>
            <h4>Working place type (viewer):</h4>
            <asp:TextBox ID="WorkingPlaceType_reg" runat="server"></asp:TextBox>
            <h4>Working place description (viewer):</h4>
            <asp:TextBox ID="WorkingPlaceDescription_reg" runat="server"></asp:TextBox>
            <h4>Specialization (contributor):</h4>
            <asp:TextBox ID="specilization_reg" runat="server"></asp:TextBox>
            <h4>Portfolio link (contributor):</h4>
            <asp:TextBox ID="portofoliolink_reg" runat="server"></asp:TextBox>
            <h4>Years of experience (contributor):</h4>
            <asp:TextBox ID="yearsexperience_reg" runat="server"></asp:TextBox>
            <h4>Hire date (staff, yyyy-mm-dd):</h4>
            <asp:TextBox ID="hiredate_reg" runat="server"></asp:TextBox>
            <h4>Working hours (staff):</h4>
            <asp:TextBox ID="workinghours_reg" runat="server"></asp:TextBox>
            <h4>Payment rate (staff):</h4>
            <asp:TextBox ID="paymentrate_reg" runat="server"></asp:TextBox>
        </div>
        <div>
            <asp:Button ID="button2" runat="server" Text="Register" OnClick="buttonClicked" />
        </div>
    </form>
</body>
</html>
