<%@ Page Language="C#" Inherits="logged_in_logout" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Logout - Online Test Application</title></head>
<body>
<form id="form1" runat="server"></form>
</body>
</html>
