<%@ Page Language="C#" Inherits="forgot_username" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Forgot Username - Online Test Application</title></head>
<body>
<form id="form1" runat="server">
    <asp:Panel ID="Panel_login" runat="server">
        <h1>Forgot Username</h1>
        <p><asp:Label ID="Label_email" runat="server" Text="E-mail" />
            <asp:TextBox ID="TextBox_email" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator_email" runat="server" ControlToValidate="TextBox_email" Text="Enter your e-mail." />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator_email" runat="server" ControlToValidate="TextBox_email" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" Text="Enter a valid e-mail." />
            <asp:CustomValidator ID="CustomValidator_email" runat="server" ControlToValidate="TextBox_email" OnServerValidate="CustomValidator_email_ServerValidate" Text="This e-mail is not registered." /></p>
        <asp:Button ID="Button_send" runat="server" Text="Send" OnClick="Button_send_Click" />
        <asp:Button ID="Button_back" runat="server" Text="Back" CausesValidation="false" OnClick="Button_back_Click" />
        <asp:Label ID="Label_success" runat="server" EnableViewState="false" />
    </asp:Panel>
</form>
</body>
</html>
