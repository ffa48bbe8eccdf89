<%@ Page Language="C#" Inherits="login" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Login - Online Test Application</title></head>
<body>
<form id="form1" runat="server">
    <a href="Default.aspx">Home</a> | <a href="About.aspx">About</a> | <a href="Contact.aspx">Contact</a> |
    <a href="Materials.aspx">Study Materials</a> | <a href="registration.aspx">Registration</a>
    <h1>Login</h1>
    <asp:Panel ID="Panel_login" runat="server">
        <p><asp:Label ID="Label_login_as" runat="server" Text="Login as" />
            <asp:DropDownList ID="DropDownList_login_as" runat="server">
                <asp:ListItem>Student</asp:ListItem>
                <asp:ListItem>Faculty</asp:ListItem>
                <asp:ListItem>Administrator</asp:ListItem>
            </asp:DropDownList></p>
        <p><asp:Label ID="lbl_username" runat="server" Text="Username" />
            <asp:TextBox ID="txtbox_username" runat="server" />
            <asp:RequiredFieldValidator ID="reqfieldvalid_username" runat="server" ControlToValidate="txtbox_username" Text="Enter your username." />
            <asp:Label ID="lbl_username_exist" runat="server" ForeColor="Red" EnableViewState="false" /></p>
        <p><asp:Label ID="lbl_password" runat="server" Text="Password" />
            <asp:TextBox ID="txtbox_password" runat="server" TextMode="Password" />
            <asp:RequiredFieldValidator ID="reqfieldvalid_password" runat="server" ControlToValidate="txtbox_password" Text="Enter your password." />
            <asp:Label ID="lbl_password_incorrect" runat="server" ForeColor="Red" EnableViewState="false" /></p>
        <asp:Label ID="lbl_block" runat="server" ForeColor="Red" EnableViewState="false" />
        <p><asp:Button ID="btn_login" runat="server" Text="Login" OnClick="btn_login_Click" />
            <asp:Button ID="Button_registration" runat="server" Text="Registration" CausesValidation="false" OnClick="Button_registration_Click" /></p>
        <a href="forgot_username.aspx">Forgot username?</a> | <a href="forgot_password.aspx">Forgot password?</a>
    </asp:Panel>
</form>
</body>
</html>
