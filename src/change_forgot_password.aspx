<%@ Page Language="C#" Inherits="change_forgot_password" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Change Password - Online Test Application</title></head>
<body>
<form id="form1" runat="server">
    <asp:Panel ID="Panel_change_forgot_password" runat="server">
        <h1>Change Password</h1>
        <p><asp:Label ID="Label_new_password" runat="server" Text="New password" />
            <asp:TextBox ID="TextBox_new_password" runat="server" TextMode="Password" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator_new_password" runat="server" ControlToValidate="TextBox_new_password" Text="Enter a new password." />
            <asp:CustomValidator ID="CustomValidator_new_password_length" runat="server" ControlToValidate="TextBox_new_password" OnServerValidate="CustomValidator_new_password_length_ServerValidate" Text="The password needs at least 6 characters." /></p>
        <p><asp:Label ID="Label_confirm_new_password" runat="server" Text="Confirm new password" />
            <asp:TextBox ID="TextBox_confirm_new_password" runat="server" TextMode="Password" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator_confirm_new_password" runat="server" ControlToValidate="TextBox_confirm_new_password" Text="Confirm the new password." />
            <asp:CompareValidator ID="CompareValidator_password_match" runat="server" ControlToValidate="TextBox_confirm_new_password" ControlToCompare="TextBox_new_password" Text="The passwords do not match." /></p>
        <asp:Button ID="Button_change_password" runat="server" Text="Change Password" OnClick="Button_change_password_Click" />
        <asp:Label ID="Label_success" runat="server" EnableViewState="false" />
    </asp:Panel>
    <asp:Panel ID="Panel_login" runat="server"><a href="login.aspx">Login</a></asp:Panel>
</form>
</body>
</html>
