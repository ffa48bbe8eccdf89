<%@ Page Language="C#" Inherits="materials" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Study Materials - Online Test Application</title></head>
<body>
<form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager_materials" runat="server" />
    <asp:Panel ID="Panel_login" runat="server"><a href="Default.aspx">Home</a> | <a href="login.aspx">Login</a></asp:Panel>
    <h1>Study Materials</h1>
    <asp:Panel ID="Panel_practice_exam" runat="server">
        <p>Subject <asp:DropDownList ID="DropDownList_subject" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList_subject_SelectedIndexChanged" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator_subject" runat="server" ControlToValidate="DropDownList_subject" InitialValue="0" Text="Select a subject." /></p>
    </asp:Panel>
    <asp:UpdatePanel ID="UpdatePanel_subject_information" runat="server" Visible="false" EnableViewState="false">
        <ContentTemplate>
            <p><asp:Label ID="Label_subject_information" runat="server" /></p>
            <asp:Panel ID="Panel_materials_link" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
</form>
</body>
</html>
