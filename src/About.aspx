<%@ Page Language="C#" Inherits="about" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>About - Online Test Application</title></head>
<body>
<form id="form1" runat="server">
    <asp:Panel ID="Panel_login" runat="server"><a href="Default.aspx">Home</a> | <a href="login.aspx">Login</a></asp:Panel>
    <h1>About Us</h1>
    <asp:Panel ID="Panel_question" runat="server">
        <p>The Online Test Application lets students register, study the materials of each subject and take practice and real tests online.
        Faculty members set the questions of their subject and administrators manage the accounts.</p>
    </asp:Panel>
</form>
</body>
</html>
