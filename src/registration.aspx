<%@ Page Language="C#" Inherits="registration" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Registration - Online Test Application</title></head>
<body>
<form id="form1" runat="server">
    <a href="Default.aspx">Home</a> | <a href="login.aspx">Login</a>
    <h1>Registration</h1>
    <p>First name <asp:TextBox ID="txtbox_first_name" runat="server" />
        <asp:RequiredFieldValidator ID="reqfieldvalid_first_name" runat="server" ControlToValidate="txtbox_first_name" Text="Enter your first name." /></p>
    <p>Last name <asp:TextBox ID="txtbox_last_name" runat="server" />
        <asp:RequiredFieldValidator ID="reqfieldvalid_last_name" runat="server" ControlToValidate="txtbox_last_name" Text="Enter your last name." /></p>
    <p>Username <asp:TextBox ID="txtbox_user_name" runat="server" />
        <asp:RequiredFieldValidator ID="reqfieldvalid_user_name" runat="server" ControlToValidate="txtbox_user_name" Text="Enter a username." />
        <asp:CustomValidator ID="customvalidator_unique_username" runat="server" ControlToValidate="txtbox_user_name" OnServerValidate="customvalidator_unique_username_ServerValidate" Text="This username is already taken." /></p>
    <p>Password <asp:TextBox ID="txtbox_pass" runat="server" TextMode="Password" />
        <asp:RequiredFieldValidator ID="reqfieldvalid_pass" runat="server" ControlToValidate="txtbox_pass" Text="Enter a password." />
        <asp:CustomValidator ID="customvalidator_pass_length" runat="server" ControlToValidate="txtbox_pass" OnServerValidate="customvalidator_pass_length_ServerValidate" Text="The password needs at least 6 characters." /></p>
    <p>E-mail <asp:TextBox ID="txtbox_email" runat="server" />
        <asp:RequiredFieldValidator ID="reqfieldvalid_email" runat="server" ControlToValidate="txtbox_email" Text="Enter your e-mail." />
        <asp:RegularExpressionValidator ID="regexpvalid_email" runat="server" ControlToValidate="txtbox_email" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" Text="Enter a valid e-mail." />
        <asp:CustomValidator ID="customvalid_unique_email" runat="server" ControlToValidate="txtbox_email" OnServerValidate="customvalid_unique_email_ServerValidate" Text="This e-mail is already registered." /></p>
    <p>Birth date (dd-mm-yyyy) <asp:TextBox ID="txtbox_birthdate" runat="server" />
        <asp:RequiredFieldValidator ID="reqfieldvalid_birthdate" runat="server" ControlToValidate="txtbox_birthdate" Text="Enter your birth date." />
        <asp:CustomValidator ID="CustomValidator1" runat="server" ControlToValidate="txtbox_birthdate" OnServerValidate="CustomValidator1_ServerValidate" Text="Enter a birth date (dd-mm-yyyy) at least a month ago." /></p>
    <p>Qualification <asp:DropDownList ID="dropdownlist_qualification" runat="server">
            <asp:ListItem Value="0">Select Qualification</asp:ListItem>
            <asp:ListItem>High School</asp:ListItem>
            <asp:ListItem>Bachelor</asp:ListItem>
            <asp:ListItem>Master</asp:ListItem>
            <asp:ListItem>Doctorate</asp:ListItem>
        </asp:DropDownList>
        <asp:RequiredFieldValidator ID="reqfieldvalid_qualification" runat="server" ControlToValidate="dropdownlist_qualification" InitialValue="0" Text="Select your qualification." /></p>
    <p>Gender <asp:RadioButtonList ID="radio_btnlist_gender" runat="server" RepeatLayout="Flow" RepeatDirection="Horizontal">
            <asp:ListItem>Male</asp:ListItem>
            <asp:ListItem>Female</asp:ListItem>
        </asp:RadioButtonList>
        <asp:RequiredFieldValidator ID="reqfieldvalid_gender" runat="server" ControlToValidate="radio_btnlist_gender" Text="Select your gender." /></p>
    <p>Country <asp:DropDownList ID="dropdownlist_country" runat="server">
            <asp:ListItem Value="0">Select Country</asp:ListItem>
            <asp:ListItem>India</asp:ListItem>
            <asp:ListItem>United Kingdom</asp:ListItem>
            <asp:ListItem>United States</asp:ListItem>
            <asp:ListItem>Other</asp:ListItem>
        </asp:DropDownList>
        <asp:RequiredFieldValidator ID="reqfieldvalid_country" runat="server" ControlToValidate="dropdownlist_country" InitialValue="0" Text="Select your country." /></p>
    <asp:Button ID="btn_registration_submit" runat="server" Text="Register" OnClick="btn_registration_submit_Click" />
    <asp:Label ID="lbl_registered_successfully" runat="server" EnableViewState="false" />
</form>
</body>
</html>
