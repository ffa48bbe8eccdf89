<%@ Page Language="C#" Inherits="contact_success" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Contact - Online Test Application</title></head>
<body>
<form id="form1" runat="server">
    <asp:Panel ID="Panel_login" runat="server"><a href="Default.aspx">Home</a> | <a href="login.aspx">Login</a></asp:Panel>
    <asp:Label ID="Label_success" runat="server" Text="Thank you, your message has been sent." />
</form>
</body>
</html>
