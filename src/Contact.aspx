<%@ Page Language="C#" Inherits="contact" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Contact - Online Test Application</title></head>
<body>
<form id="form1" runat="server">
    <asp:Panel ID="Panel_login" runat="server"><a href="Default.aspx">Home</a> | <a href="login.aspx">Login</a></asp:Panel>
    <h1>Contact Us</h1>
    <asp:Panel ID="Panel_question" runat="server"><p>A question or a remark? Write to us.</p></asp:Panel>
    <asp:Panel ID="Panel_contact" runat="server">
        <asp:ValidationSummary ID="ValidationSummary_contact" runat="server" />
        <p>Name <asp:TextBox ID="TextBox_name" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator_name" runat="server" ControlToValidate="TextBox_name" ErrorMessage="Enter your name." Text="*" /></p>
        <p>E-mail <asp:TextBox ID="TextBox_email" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator_email" runat="server" ControlToValidate="TextBox_email" ErrorMessage="Enter your e-mail." Text="*" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator_valid_email" runat="server" ControlToValidate="TextBox_email" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="Enter a valid e-mail." Text="*" /></p>
        <p>Subject <asp:TextBox ID="TextBox_subject" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator_subject" runat="server" ControlToValidate="TextBox_subject" ErrorMessage="Enter a subject." Text="*" /></p>
        <p>Message <asp:TextBox ID="TextBox_message" runat="server" TextMode="MultiLine" Rows="6" Columns="50" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator_message" runat="server" ControlToValidate="TextBox_message" ErrorMessage="Enter your message." Text="*" /></p>
        <asp:Button ID="Button_send" runat="server" Text="Send" OnClick="Button_send_Click" />
        <asp:Label ID="Label_success" runat="server" EnableViewState="false" />
    </asp:Panel>
</form>
</body>
</html>
