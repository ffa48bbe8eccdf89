<%@ Page Language="C#" Inherits="forgot_success" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Forgot Password - Online Test Application</title></head>
<body>
<form id="form1" runat="server">
    <asp:Label ID="Label_success" runat="server" Text="A link to change your password has been sent to your e-mail. It expires within 5 hours." />
    <asp:Panel ID="Panel_login" runat="server"><a href="login.aspx">Login</a></asp:Panel>
</form>
</body>
</html>
