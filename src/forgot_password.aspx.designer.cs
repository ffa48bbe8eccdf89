using System.Web.UI.WebControls;

public partial class forgot_password
{
    protected TextBox TextBox_email;
    protected Label Label_success;
}
