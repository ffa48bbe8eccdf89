<%@ Page Language="C#" Inherits="forgot_username_success" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Forgot Username - Online Test Application</title></head>
<body>
<form id="form1" runat="server">
    <p>Your username has been sent to your e-mail.</p>
    <a href="login.aspx">Login</a>
</form>
</body>
</html>
