<%@ Page Language="C#" Inherits="_Default" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Home - Online Test Application</title></head>
<body>
<form id="form1" runat="server">
    <h1>Online Test Application</h1>
    <p>Practice and take your subject tests online.</p>
    <a href="Default.aspx">Home</a> | <a href="About.aspx">About</a> | <a href="Contact.aspx">Contact</a> |
    <a href="Materials.aspx">Study Materials</a> | <a href="registration.aspx">Registration</a> |
    <a href="login.aspx">Login</a> | <a href="logged_in_logout.aspx">Logout</a>
</form>
</body>
</html>
